/*
 * One pair of source and target values in a mapping's custom lookup list.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class CustomLookup
	{
		public string SourceValue { get; set; }
		public string TargetValue { get; set; }
	}
}

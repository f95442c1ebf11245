/*
 * One raw file line with its number, or an end-of-file marker.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class FileLineRecord
	{
		public int LineNumberInFile { get; set; }
		public string LineText { get; set; }

		public bool IsEndOfFile { get; set; }
	}
}

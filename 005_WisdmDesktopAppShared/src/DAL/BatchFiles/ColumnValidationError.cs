/*
 * One validation message with its source line and mapping, plus a repeat count raised by
 * IncrementCount.
 */
namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ColumnValidationError
	{
		public int LineNumber { get; set; }
		public string ErrorMessage { get; set; }
		public ColumnMapping ColumnMapping { get; set; }
		public int Count { get; set; }

		public void IncrementCount()
		{
			Count++;
		}
	}
}

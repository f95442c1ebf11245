using System.Collections.Generic;
using WisdmDesktopAppShared.DAL.BatchFiles;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
	/// <summary>
	/// Once all the lines have been parsed according to the selected file layout, 
	/// the system must translate the WISDM style standard names into the corresponding
	/// client style names (as defined in the selected file layout).
	/// As we do so we must be sure to not attempt to translate the columns that are
	/// only intended for WISDM's use. Those must be passed along unchanged.
	/// 
	/// The Preview File allows the end users to see how the file would look
	/// if we were to export it using a standard export for this site.
	/// </summary>
	class SmvBFUploadPreviewTranslationsPageResult
	{
		//-----------------
		// TranslatedLines
		//-----------------
		/// <summary>
		/// A list of TranslatedLine objects, one for each good parsed line in the batch file.
		/// </summary>
		internal List<TranslatedLine> TranslatedLines = new List<TranslatedLine>();
	}

}

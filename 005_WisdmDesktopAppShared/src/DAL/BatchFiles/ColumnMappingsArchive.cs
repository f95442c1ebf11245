/*
 * Keeps the last used list of column mappings as one XML file under the Windows Forms common
 * application data folder, so a later session can offer them again. Loading returns null when the
 * file is missing or anything fails, and both load and save log exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VelviRa.Common;
using VelviRa.Common.Serialization;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public static class ColumnMappingsArchive
	{
		static string _filePath;

		public static List<ColumnMapping> LoadPreviousMappings()
		{
			try
			{
				if (File.Exists(FilePath))
				{
					string xmlData = File.ReadAllText(FilePath);
					return XmlSerializationHelper.Deserialize<List<ColumnMapping>>(xmlData);
				}
			}
			catch (Exception e)
			{
				Logger.WriteException(e);
			}

			return null;
		}

		public static void SaveMappings(List<ColumnMapping> columnMappings)
		{
            // A null or empty list is not written, so the file on disk keeps the previous
            // mappings.
            if (columnMappings == null || columnMappings.Count == 0)
            {
                return;
            }

            try
			{
				string xmlData = XmlSerializationHelper.Serialize(columnMappings);
                File.WriteAllText(FilePath, xmlData);
            }
			catch (Exception e)
			{
				Logger.WriteException(e);
			}
		}


		static string FilePath
		{
			get
			{
				if (string.IsNullOrEmpty(_filePath))
				{
					_filePath = BuildNewFilePath();
				}

				return _filePath;
			}
		}

		static string BuildNewFilePath()
		{
			string fileName = "Prev_Column_Mappings.xml";
			return Path.Combine(Application.CommonAppDataPath, fileName);
		}
	}
}

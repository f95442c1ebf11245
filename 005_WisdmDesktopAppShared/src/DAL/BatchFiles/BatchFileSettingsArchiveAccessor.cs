/*
 * Keeps an archive of batch upload settings, one XML file per BatchFileSettings named after its
 * Id, in a BatchUploads folder under the Windows Forms common application data path. Storing
 * serializes through XmlSerializationHelper and reports failure as false, swallowing the
 * exception. Reading loads files back by Id, by listing, or all at once, and lets read and
 * deserialization errors propagate. A missing folder reads as no records rather than as an error.
 */
using VelviRa.Common.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using WisdmDesktopAppShared.DAL;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
    public static class BatchFileSettingsArchiveAccessor
    {
        /// <summary>
        /// Any exception from building the path, serializing, creating the folder or writing
        /// becomes false. An existing file with the same Id is overwritten.
        /// </summary>
        public static bool StoreRecord(BatchFileSettings record)
        {
            var successfulStore = true;
            try
            {
                var filePath = BuildFilePath(record.Id);
                // Serializing happens before any disk change, so a serialization failure leaves no
                // folder or file behind.
                var serializedRecord = XmlSerializationHelper.Serialize(record);
                CreateFolderIfDoesNotExist(filePath);
                File.WriteAllText(filePath, serializedRecord);
            }
            catch (Exception)
            {
                successfulStore = false;
            }

            return successfulStore;
        }
        private static void CreateFolderIfDoesNotExist(string filePath)
        {
            var fileFolderPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(fileFolderPath))
            {
                Directory.CreateDirectory(fileFolderPath);
            }
        }
        private static string BuildFilePath(string recordId)
        {
            var archiveFolderPath = GetArchiveFolderPath();
            var fileName = string.Format("{0}.xml", recordId);
            return Path.Combine(archiveFolderPath, fileName);
        }

        public static string GetArchiveFolderPath()
        {
            return Path.Combine(
                            System.Windows.Forms.Application.CommonAppDataPath,
                            "BatchUploads");
        }

        private static string SearchPattern = "*.xml";
        /// <summary>
        /// Ids come from file names, not file contents, so an unreadable file still yields an Id; a
        /// missing folder gives an empty list.
        /// </summary>
        public static List<string> GetAllRecordIds()
        {
            var recordIds = new List<string>();

            var archiveFolderPath = GetArchiveFolderPath();
            var di = new DirectoryInfo(archiveFolderPath);
            if (di.Exists)
            {
                var fileInfos = di.GetFiles(SearchPattern);
                if (fileInfos != null)
                {
                    foreach (var fileInfo in fileInfos)
                    {
                        var recordId = GetBaseFileName(fileInfo.Name);
                        recordIds.Add(recordId);
                    }
                }
            }
            return recordIds;
        }

        /// <summary>
        /// Cuts at the last dot, so 'abc.xml' gives 'abc'. A dot at position 0, as in '.xml', is
        /// not treated as an extension, and the whole name is returned.
        /// </summary>
        private static string GetBaseFileName(string fileName)
        {
            var ndx = fileName.LastIndexOf(".");
            if (ndx > 0)
            {
                return fileName.Substring(0, ndx);
            }
            return fileName; //.. some how no extension?
        }

        /// <summary>
        /// Counts matching files without reading them, so the count can include files that
        /// GetAllRecords fails to deserialize.
        /// </summary>
        public static int GetNumberOfRecords()
        {
            var archiveFolderPath = GetArchiveFolderPath();
            var di = new DirectoryInfo(archiveFolderPath);
            if (di.Exists)
            {
                var fileInfos = di.GetFiles(SearchPattern);
                if (fileInfos != null)
                {
                    return fileInfos.Length;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Like the other readers, this returns an empty list when the folder is missing.
        /// Deserialization errors propagate, so one bad file fails the whole call.
        /// </summary>
        public static List<BatchFileSettings> GetAllRecords()
        {
            var records = new List<BatchFileSettings>();

            var archiveFolderPath = GetArchiveFolderPath();
            var di = new DirectoryInfo(archiveFolderPath);
            if (!di.Exists)
            {
                return records;
            }
            var fileInfos = di.GetFiles(SearchPattern);
            if (fileInfos != null)
            {
                foreach (var fileInfo in fileInfos)
                {
                    var record = GetRecordFromFilePath(fileInfo.FullName);
                    records.Add(record);
                }
            }
            return records;
        }

        /// <summary>
        /// Returns null when no file exists for the Id.
        /// </summary>
        public static BatchFileSettings GetRecordFromId(string recordId)
        {
            return GetRecordFromFilePath(BuildFilePath(recordId));
        }
        private static BatchFileSettings GetRecordFromFileName(string fileName)
        {
            return GetRecordFromFilePath(Path.Combine(GetArchiveFolderPath(), fileName));
        }
        /// <summary>
        /// A missing file yields null rather than an exception; read and deserialization errors are
        /// not caught here.
        /// </summary>
        private static BatchFileSettings GetRecordFromFilePath(string filePath)
        {
            if (File.Exists(filePath))
            {
                var serializedRecord = File.ReadAllText(filePath);
                return XmlSerializationHelper.Deserialize<BatchFileSettings>(serializedRecord);
            }
            return null;
        }
    }

}

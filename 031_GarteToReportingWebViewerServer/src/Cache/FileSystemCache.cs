/*
 * Stores report documents and page models as serialized files in one directory, one file per key,
 * and reads them back by the same key. The document and page methods share the same helpers, so
 * each key maps to "<key>.rstmp" in RepositoryPath whatever it holds.
 */
using System;
using System.IO;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Server.Cache;

namespace GarteTo.Reporting.WebViewer.Server.Cache
{
    using GarteTo.Framework.Logging;

    /// <summary>
    /// Represents cache of report documents and pages based on file system;
    /// </summary>
    public class FileSystemCache : IReportCache
    {
        /// <summary>
        /// Appended to every cache file name; TryEraseCache also uses it so that its sweep picks up
        /// only cache files.
        /// </summary>
        private const string Extension = "rstmp";

        public FileSystemCache(string path)
        {
            RepositoryPath = path;
        }

        public FileSystemCache() : this(Path.GetTempPath()) {}

        public string RepositoryPath { get; private set; }
        
        #region Helpers
        private string MakePath(string fileName)
        {
            // Key "abc" under repository "C:\Temp" gives "C:\Temp\abc.rstmp".
            return Path.Combine(RepositoryPath, fileName + "." + Extension);
        }

        private void AddToCache(string key, object value, params object[] parameters)
        {
            // FileMode.Create replaces any existing file, so writing the same key twice keeps only
            // the last value.
            using (var stream = new FileStream(MakePath(key), FileMode.Create))
                XSerializationManager.Write(value, stream);
        }

        private object GetFromCache(string key)
        {
            object result = null;
            var path = MakePath(key);

            // A missing file yields null, which callers see as a cache miss.
            if (File.Exists(path))
            {
               using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    result =  XSerializationManager.Read(stream);
            }

            return result;
        }

        /// <summary>
        /// Deletes cache files created before toDate, stopping once the erased total reaches
        /// maxMbSize megabytes.
        /// </summary>
        private void TryEraseCache(DateTime toDate, int maxMbSize)
        {
            var files = Directory.GetFiles(RepositoryPath, "*." + Extension, SearchOption.TopDirectoryOnly);
            long bytesErased = 0;
            
            foreach (var file in files)
	        {
                if (File.Exists(file))
		        {
		            try
		            {
		                var fileInfo = new FileInfo(file);
		                if (fileInfo.CreationTime<toDate)
                        {
                            var fileSize = fileInfo.Length;
                            fileInfo.Delete();
                            bytesErased += fileSize;
                            // Whole megabytes are compared here: after 1.5 MB is erased the
                            // quotient is 1, so with maxMbSize 2 the sweep goes on.
                            if (bytesErased / (1024 * 1024) >= maxMbSize) break;
                        }
		            }
                    catch(Exception exp)
                    {
                        // A file that cannot be read or deleted is logged and skipped, and the
                        // sweep goes on.
                        Logger.WriteError(exp.Message);
                    }
		        }
	        }
        }
        #endregion

        public void AddDocumentToCache(string key, Document value, params object[] parameters)
        {
            AddToCache(key, value, parameters);
        }

        public object GetDocumentFromCache(string key)
        {
            return GetFromCache(key);
        }

        public void AddPageToCache(string key, PageInfoModel value, params object[] parameters)
        {
            AddToCache(key, value, parameters);
        }

        public object GetPageFromCache(string key)
        {
            return GetFromCache(key);
        }
    }
}

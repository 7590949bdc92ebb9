/*
 * Report cache that serializes each document or page into its own file in a folder, named after
 * the key plus the rstmp extension. Writes replace a file with the same key, and reads return null
 * when the file is missing. Nothing expires on its own: TryEraseCache is the only cleanup and must
 * be called by the owner. Documents and pages share one set of file names, so their keys must not
 * collide.
 */
using System;
using System.IO;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Silverlight.Server.Cache
{
    public class FileSystemCache : IReportCache
    {
        private const string extension = "rstmp";
        
        public FileSystemCache(string path)
        {
            RepositoryPath = path;
        }         

        /// <summary>
        /// Without a path, files go to the current user's temporary folder.
        /// </summary>
        public FileSystemCache() : this (Path.GetTempPath())
        {            
        }
        
        /// <summary>
        /// Path - файловая система
        /// </summary>
        public string RepositoryPath { get; private set; }

        /// <summary>
        /// The key is used verbatim as a file name: key abc under folder C:\Temp gives
        /// C:\Temp\abc.rstmp. The key must therefore be a valid file name.
        /// </summary>
        private string MakePath(string fileName)
        {            
            return Path.Combine(RepositoryPath, fileName + "." + extension);
        }

        private void AddToCache(string key, object value, params object[] parameters)
        {
            // FileMode.Create truncates an existing file, so the newest value wins.
            using (var fileStream = new FileStream(MakePath(key), FileMode.Create))
            {
                XSerializationManager.Write(value, fileStream);
            }
        }

        private object GetFromCache(string key)
        {
            object result = null;
            string path = MakePath(key);
            // A missing file counts as a miss and returns null.
            if (File.Exists(path))
            {
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    result = XSerializationManager.Read(fileStream);
                }
            }
            return result;
        }

        /// <summary>
        /// "Попытка" очищения кэша в файловой системе. Удалит только файлы с расширением (rstmp), созданные раньше toDate, пока суммарный размер удалённого не достигнет maxMbSize.
        /// </summary>
        /// <param name="toDate">Меньше какой даты создания файла, его необходимо удалить - для гарантии правильной работы остальных кэшей</param>
        /// <param name="maxMbSize">Размер в мегабайтах, по достижении которого очистка при этом вызове прекращается</param>
        public void TryEraseCache(DateTime toDate, int maxMbSize)
        {
            // Only the top folder is scanned, and the list is taken once. A file removed in the
            // meantime is skipped by the Exists check below.
            var files = Directory.GetFiles(RepositoryPath, "*." + extension, SearchOption.TopDirectoryOnly);
            long totalDeleted = 0;
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    try
                    {
                        var ficleanupInfo = new FileInfo(file);
                        // CreationTime is local time, so toDate is compared as local time too.
                        if (ficleanupInfo.CreationTime < toDate)
                        {
                            long len = ficleanupInfo.Length;
                            ficleanupInfo.Delete();
                            totalDeleted += len;
                            // Uses integer division by 1048576 bytes. With maxMbSize 10, deleting
                            // 10.5 MB gives 10 and stops, while 9.9 MB gives 9 and continues. A
                            // maxMbSize of 0 or less stops after the first deleted file.
                            if ((totalDeleted / 1048576) >= maxMbSize)
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        //если не получилось - ладно, ничего страшного, очистим кэш в следующий раз
                    }
                }
            }
        }

        #region IReportCache Members

        /// <summary>
        /// The interface methods send documents and pages to the same file storage.
        /// </summary>
        public void AddDocumentToCache(string key, GarteTo.Reporting.DOM.Document value, params object[] parameters)
        {
            AddToCache(key, value, parameters);
        }

        public object GetDocumentFromCache(string key)
        {
            return GetFromCache(key);
        }

        public void AddPageToCache(string key, PageInfo value, params object[] parameters)
        {
            AddToCache(key, value, parameters);
        }

        public object GetPageFromCache(string key)
        {
            return GetFromCache(key);
        }

        #endregion
    }    
}

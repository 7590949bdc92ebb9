/*
 * Writes to isolated storage after checking the free space, asking to raise the quota when space
 * is short. Both writers return false without writing if the increase is not granted; otherwise
 * they write and return true.
 */
using System;
using System.IO.IsolatedStorage;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
    public static class IsolatedStorageUtils
    {
        public static bool SafeWrite(IsolatedStorageFile storage, IsolatedStorageFileStream stream, byte[] buffer, int offset, int count)
        {
            if (storage.AvailableFreeSpace < count && !IncreaseQuotaTo(storage, count))
            {

                return false;
            }

            stream.Write(buffer, offset, count);
            return true;
        }

        public static bool SafeCreateFile(IsolatedStorageFile storage, string filePath, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            int count = data.Length;

            //Call IncreaseQuotaTo if there is not enough space. 
            if (storage.AvailableFreeSpace < count && !IncreaseQuotaTo(storage, count)) 
            {
                return false;
            }

            // FileMode.Create replaces any existing file at filePath.
            using (var stream = storage.OpenFile(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                stream.Write(data, 0, count);
                stream.Flush();
                stream.Close();
            }

            return true;
        }

        public static long GetNewQuota(IsolatedStorageFile storage, long needSize)
        {
            // Takes the larger of double the quota and just enough for the request. For example,
            // quota 1 MB, used 0.9 MB and need 0.5 MB give max(2 MB, 1.4 MB) = 2 MB.
            return Math.Max(2 * storage.Quota, storage.UsedSize + needSize);
        }

        public static bool IncreaseQuotaTo(IsolatedStorageFile storage, long needSize)
        {
            var newQuota = GetNewQuota(storage, needSize);

            // In Silverlight this asks the user and returns false if the increase is not granted.
            return storage.IncreaseQuotaTo(newQuota);
        }


    }
}

/*
 * Writes to isolated storage only after making room. When free space is below the byte count, the
 * helpers request a larger quota and return false if it is not granted; otherwise they write and
 * return true.
 */
using System.IO.IsolatedStorage;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.Utils
{
    public static class IsolatedStorageUtils
    {
        public static bool SafeWrite(IsolatedStorageFile storage, IsolatedStorageFileStream stream, byte[] buffer, int offset, int count)
        {
            if (storage.AvailableFreeSpace < count)
            {
                if (!IncreaseQuotaTo(storage, count))
                {
                    return false;
                }
            }
            stream.Write(buffer, offset, count);
            return true;
        }

        /// <summary>
        /// Null data throws. FileMode.Create replaces any existing file at filePath.
        /// </summary>
        public static bool SafeCreateFile(IsolatedStorageFile storage, string filePath, byte[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            int length = data.Length;
            if (storage.AvailableFreeSpace < length)
            {
                if (!IncreaseQuotaTo(storage, length))
                {
                    return false;
                }
            }
            using (IsolatedStorageFileStream stream = storage.OpenFile(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                stream.Write(data, 0, length);
                stream.Flush();
                stream.Close();
            }
            return true;
        }

        /// <summary>
        /// The new quota is double the current one, e.g. 1,048,576 becomes 2,097,152,
        /// or larger when that would not leave room for needSize more bytes.
        /// </summary>
        public static long GetNewQuota(IsolatedStorageFile storage, long needSize)
        {
            // The second term is the used space plus needSize. With a quota of 1,048,576, 100,000
            // free and 2,000,000 needed, it is 2,948,576, which beats the doubled 2,097,152.
            return System.Math.Max(2 * storage.Quota, storage.Quota - storage.AvailableFreeSpace + needSize);
        }

        public static bool IncreaseQuotaTo(IsolatedStorageFile storage, long needSize)
        {
            long newQuota = GetNewQuota(storage, needSize);
            return storage.IncreaseQuotaTo(newQuota);
        }
    }
}

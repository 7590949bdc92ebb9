using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    /// <summary>
    /// IsolatedStorage utility class
    /// </summary>
    public static class IsolatedStorageUtils
    {
        public static bool SafeWrite(IsolatedStorageFile storage, IsolatedStorageFileStream stream, byte[] buffer, int offset, int count)
        {
            // Quota is requested only when free space is short of count. If the increase is
            // refused, nothing is written and false is returned.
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

            int size = data.Length;
            if (storage.AvailableFreeSpace < size && !IncreaseQuotaTo(storage, size))
            {
                return false;
            }

            // Create truncates an existing file, so only the new data remains after this write.
            using (IsolatedStorageFileStream stream = storage.OpenFile(filePath, FileMode.Create, FileAccess.Write))
            {
                stream.Write(data, 0, size);
                stream.Flush();
                stream.Close();
            }

            return true;
        }

        public static long GetNewQuota(IsolatedStorageFile storage, long needSize)
        {
            // The new quota is twice the current one, e.g. 1 MB becomes 2 MB, or larger when
            // needSize would not otherwise fit in the free space.
            return Math.Max(storage.Quota * 2, storage.Quota - storage.AvailableFreeSpace + needSize);
        }

        public static bool IncreaseQuotaTo(IsolatedStorageFile storage, long needSize)
        {
            long newquota = GetNewQuota(storage, needSize);
            return storage.IncreaseQuotaTo(newquota);
        }
    }
}

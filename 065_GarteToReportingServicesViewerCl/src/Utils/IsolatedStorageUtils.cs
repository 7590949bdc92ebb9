/*
 * Writes bytes to isolated storage only after the free space covers the byte count, asking for a
 * larger quota when it doesn't. Both write methods return false, without writing, when that
 * request is refused. The new size comes from GetNewQuota.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Utils {
    using System;
    using System.IO.IsolatedStorage;

    public static class IsolatedStorageUtils {
        public static bool SafeWrite(IsolatedStorageFile storage,
            IsolatedStorageFileStream stream, byte[] buffer,
            int offset, int count) {
            // The quota is requested only on a shortfall; with enough free space nothing is asked.
            if (storage.AvailableFreeSpace < count &&
                !IncreaseQuotaTo(storage, count))
                return false;
            stream.Write(buffer, offset, count);
            return true;
        }

        public static bool SafeCreateFile(IsolatedStorageFile storage, string filePath, byte[] data) {
            if (data == null) throw new ArgumentNullException("data");
            var length = data.Length;
            if (storage.AvailableFreeSpace < length &&
                !IncreaseQuotaTo(storage, length))
                return false;
            // FileMode.Create replaces any existing file at the path.
            using (var stream = storage.OpenFile(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                stream.Write(data, 0, length);
                stream.Flush();
                stream.Close();
            }

            return true;
        }
        
        public static long GetNewQuota(IsolatedStorageFile storage, long needSize) {
            // Doubles the current quota, e.g. 1 MB becomes 2 MB, or more when needSize would not
            // otherwise fit in the free space.
            return Math.Max(2 * storage.Quota, storage.Quota - storage.AvailableFreeSpace + needSize);
        }

        /// <summary>
        /// Example: quota 1,000,000, free 200,000, need 1,500,000 gives max(2,000,000, 2,300,000) =
        /// 2,300,000. In Silverlight the request is put to the user and is allowed only from a
        /// user-initiated handler; a refusal returns false.
        /// </summary>
        public static bool IncreaseQuotaTo(IsolatedStorageFile storage, long needSize) {
            var newQuota = GetNewQuota(storage, needSize);
            return storage.IncreaseQuotaTo(newQuota);
        }
    }
}

using System;
using System.IO;
using System.Linq;

namespace GalriTo.SecBase
{
    /// <summary>
    /// Whether the current user can read and write a folder, found by trying: listing it, and
    /// creating a file in it that is deleted again on close.
    /// </summary>
    public class UserFileAccessRights
    {
        private readonly string sFolderPath;

        public UserFileAccessRights(string sFolderPath)
        {
            this.sFolderPath = sFolderPath;
        }

        public bool canRead()
        {
            try
            {
                Directory.EnumerateFileSystemEntries(sFolderPath).Any();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool canWrite()
        {
            try
            {
                using (new FileStream(Path.Combine(sFolderPath, Guid.NewGuid().ToString("N")), FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

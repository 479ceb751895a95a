// Stand-in for the SimpleDiskUtils plug-in (namespace SimpleDiskUtils): the free space of this
// machine's disk, in megabytes as the plug-in reports it.
using System;
using System.IO;

namespace SimpleDiskUtils
{
    public static class DiskUtils
    {
        private const long Megabyte = 1024 * 1024;

        // The drive that holds the app's data; this machine has no separate external storage, so
        // both choices measure the same disk.
        public static int CheckAvailableSpace(bool isExternalStorage = true)
        {
            string path = UnityEngine.Application.persistentDataPath;
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                path = Directory.GetCurrentDirectory();
            }
            DriveInfo best = null;
            string full = Path.GetFullPath(path);
            foreach (var drive in DriveInfo.GetDrives())
            {
                if (!drive.IsReady || !full.StartsWith(drive.RootDirectory.FullName, StringComparison.Ordinal))
                {
                    continue;
                }
                // The longest matching root is the mount that holds the path.
                if (best == null || drive.RootDirectory.FullName.Length > best.RootDirectory.FullName.Length)
                {
                    best = drive;
                }
            }
            if (best == null)
            {
                return 0;
            }
            long megabytes = best.AvailableFreeSpace / Megabyte;
            return megabytes > int.MaxValue ? int.MaxValue : (int)megabytes;
        }
    }
}

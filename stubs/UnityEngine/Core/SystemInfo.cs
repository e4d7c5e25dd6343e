// Stand-in for Unity's SystemInfo: this machine's name, a stable id made from it, and its memory size.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        // The same on each run on this machine: a hash of the machine and user names.
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (SHA1 sha = SHA1.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                }
            }
        }

        public static string deviceModel => "PC";
        public static string deviceName => Environment.MachineName;

        // In megabytes, from /proc/meminfo where there is one.
        public static int systemMemorySize
        {
            get
            {
                try
                {
                    foreach (string line in File.ReadAllLines("/proc/meminfo"))
                    {
                        if (!line.StartsWith("MemTotal:")) continue;
                        string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        return (int)(long.Parse(parts[1]) / 1024);
                    }
                }
                catch (Exception) { }
                return 4096;
            }
        }
    }
}

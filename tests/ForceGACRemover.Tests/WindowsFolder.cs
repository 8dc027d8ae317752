using System;
using System.IO;

namespace ForceGACRemover.Tests
{
    /// <summary>
    /// A Windows folder laid out by a test in a new temporary folder and deleted after it.
    /// </summary>
    class WindowsFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Makes the version folder at the given path under Root, holding an assembly file named
        /// after its name folder, and returns its full path.
        /// </summary>
        public string Add(string versionFolder)
        {
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(Root, versionFolder));
            File.WriteAllText(Path.Combine(dir.FullName, dir.Parent.Name + ".dll"), "");
            return dir.FullName;
        }

        public void Dispose()
        {
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
        }
    }
}

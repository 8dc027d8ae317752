/*
 * Deletes the directory, with everything in it, that AssemblySearch.GetAssemblyDir finds for the
 * given name, version, key and culture. It does nothing when no directory matches.
 */
using System.IO;

namespace ForceGACRemover
{
    public class AssemblyRemove
    {
        public static void RemoveDir(string assemblyName, string version, string publicKey, string culture)
        {
            DirectoryInfo gacMatch = AssemblySearch.GetAssemblyDir(assemblyName, version, publicKey, culture);

            if (gacMatch != null)
            {
                gacMatch.Delete(true);


            }

            return;

        }
    }
}

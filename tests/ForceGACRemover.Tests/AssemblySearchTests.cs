/*
 * Checks how AssemblySearch turns GAC folders into rows, how GetAssemblyDir matches a version
 * folder, and that RemoveDir leaves the folder alone when nothing matches. Each test works in its
 * own temporary WindowsFolder, deleted by using.
 */
using System.Data;
using System.IO;
using Xunit;

namespace ForceGACRemover.Tests
{
    public class AssemblySearchTests
    {
        [Fact]
        public void VersionFolderNamesOfThreeOrFourPartsGiveOneRowEach()
        {
            using (WindowsFolder windows = new WindowsFolder())
            {
                // Split on '_', this gives three parts: version, culture "de" and key.
                windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0_de_aaaa");
                // This gives four parts: CLR version, assembly version, empty culture and key.
                windows.Add("assembly/GAC_32/Beta/v2.0_2.0.0.0__bbbb");
                windows.Add("assembly/GAC_64/Gamma/3.0.0.0__cccc");
                windows.Add("assembly/GAC/Delta/4.0.0.0__dddd");
                // A single part and five parts are both expected to yield no row, which leaves
                // four rows in all.
                windows.Add("assembly/GAC_MSIL/Alpha/notaversion");
                windows.Add("assembly/GAC_MSIL/Alpha/a_b_c_d_e");

                DataTable table = new AssemblySearch().GetAssemblyList(new DirectoryInfo(Path.Combine(windows.Root, "assembly")), null);

                Assert.Equal(4, table.Rows.Count);
                DataRow alpha = table.Select("AssmeblyName = 'Alpha'")[0];
                // Columns 0 to 5 and 9 hold the remove flag (false), name, key, culture,
                // architecture, version and CLR version.
                Assert.Equal(new object[] { false, "Alpha", "aaaa", "de", "MSIL", "1.0.0.0", "" },
                    new[] { alpha[0], alpha[1], alpha[2], alpha[3], alpha[4], alpha[5], alpha[9] });
                // The directory column holds the name folder, not the version folder.
                Assert.Equal(Path.Combine(windows.Root, "assembly/GAC_MSIL/Alpha"), alpha[Constants.grdColDirectory]);
                DataRow beta = table.Select("AssmeblyName = 'Beta'")[0];
                Assert.Equal(new object[] { "bbbb", "", "32bit", "2.0.0.0", "v2.0" },
                    new[] { beta[2], beta[3], beta[4], beta[5], beta[9] });
                // GAC_64 maps to "64bit" and GAC_32 to "32bit", while plain GAC gives empty;
                // ToString lets that check pass whether the cell holds "" or DBNull.
                Assert.Equal("64bit", table.Select("AssmeblyName = 'Gamma'")[0][Constants.grdColProcessArchitecture]);
                Assert.Equal("", table.Select("AssmeblyName = 'Delta'")[0][Constants.grdColProcessArchitecture].ToString());
            }
        }

        [Fact]
        public void GetAssemblyDirMatchesVersionCultureAndKeyExactly()
        {
            using (WindowsFolder windows = new WindowsFolder())
            {
                string clr2 = windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
                string clr4 = windows.Add("assembly/GAC_MSIL/Alpha/v4.0_2.0.0.0_de_aaaa");
                string name = Path.GetDirectoryName(clr2);

                // Culture must match too: "" finds only the CLR2 folder, and "de" finds only the
                // v4.0 one.
                Assert.Equal(clr2, AssemblySearch.GetAssemblyDir(name, "1.0.0.0", "aaaa", "").FullName);
                Assert.Equal(clr4, AssemblySearch.GetAssemblyDir(name, "2.0.0.0", "aaaa", "de").FullName);
                Assert.Null(AssemblySearch.GetAssemblyDir(name, "1.0.0.0", "AAAA", ""));
                Assert.Null(AssemblySearch.GetAssemblyDir(name, "2.0.0.0", "aaaa", ""));
                Assert.Null(AssemblySearch.GetAssemblyDir(name, "1.0", "aaaa", ""));
                Assert.Null(AssemblySearch.GetAssemblyDir("", "1.0.0.0", "aaaa", ""));
            }
        }

        [Fact]
        public void RemoveDirDoesNothingWhenNothingMatches()
        {
            using (WindowsFolder windows = new WindowsFolder())
            {
                string version = windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");

                // The key differs from aaaa, so nothing is removed.
                AssemblyRemove.RemoveDir(Path.GetDirectoryName(version), "1.0.0.0", "bbbb", "");

                Assert.True(Directory.Exists(version));
            }
        }
    }
}

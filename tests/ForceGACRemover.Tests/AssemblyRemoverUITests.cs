/*
 * Drives the AssemblyRemoverUI form as a user would, against a temporary Windows folder that each
 * test lays out with WindowsFolder. Open points the WindowsFolder setting at that folder before
 * building and showing the form. Tests then find controls by name, set or click them, and read
 * rows back from the grid's DataView. Answering closes the dialogs a click opens and returns their
 * captions in order, so tests can assert which dialogs appeared. Parallel runs are switched off
 * because tests share Settings.Default and the process-wide PATH.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GACBrowser.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ForceGACRemover.Tests
{
    /// <summary>
    /// Drives the form as a user would, on a Windows folder that each test lays out.
    /// </summary>
    public class AssemblyRemoverUITests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own empty folder,
        /// deleted in Dispose.
        /// </summary>
        private readonly WindowsFolder windows = new WindowsFolder();
        private AssemblyRemoverUI form;

        private void Open()
        {
            // Set before the constructor runs, because the tests expect the form's starting state,
            // such as which CLR checkboxes are enabled, to reflect this folder.
            Settings.Default["WindowsFolder"] = windows.Root;
            form = new AssemblyRemoverUI();
            form.Show();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches child controls recursively; an unknown name makes [0] throw, and a control
            // of another type makes the cast throw.
            return (T)form.Controls.Find(name, true)[0];
        }

        private DataView Grid
        {
            get { return (DataView)Find<DataGrid>("dgrdasm").DataSource; }
        }

        private IEnumerable<string> Names
        {
            // Joins name and CLR version with a space, so a row with an empty version reads "Alpha
            // " with a trailing space, and a v4.0 row reads "Alpha v4.0".
            get { return Grid.Cast<DataRowView>().Select(row => row[Constants.grdColAssmeblyName] + " " + row[Constants.grdColCLRVersion]); }
        }

        /// <summary>
        /// Runs action, answering every dialog that opens meanwhile with answer; returns their
        /// captions.
        /// </summary>
        private List<string> Answering(DialogResult answer, Action action)
        {
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a modal
            // dialog's message loop while action is blocked in it; disposing the timer stops it
            // once action returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToList takes a snapshot before any dialog is closed, so the collection is
                    // not changed while it is being enumerated.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        captions.Add(dialog.Text);
                        // Setting DialogResult on a modal form closes it, which returns answer to
                        // the code that opened it.
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Dispose();
            }
            windows.Dispose();
        }

        [Fact]
        public void StartUnticksAndDisablesAGenerationWhoseFolderIsMissing()
        {
            windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            Open();

            // Only the CLR2 folder exists here, so the test expects the CLR4 box to be both
            // unticked and disabled.
            Assert.Equal("Search & Remove Assemblies", form.Text);
            Assert.True(Find<CheckBox>("chkCLR2").Checked);
            Assert.True(Find<CheckBox>("chkCLR2").Enabled);
            Assert.False(Find<CheckBox>("chkCLR4").Checked);
            Assert.False(Find<CheckBox>("chkCLR4").Enabled);
        }

        [Fact]
        public void SearchListsFiltersAndHidesAnUntickedGeneration()
        {
            windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            windows.Add("Microsoft.NET/assembly/GAC_MSIL/Alpha/v4.0_4.0.0.0__bbbb");
            windows.Add("Microsoft.NET/assembly/GAC_64/Beta/v4.0_4.0.0.0__bbbb");
            Open();
            Button search = Find<Button>("btnSearch");

            // Finds three rows, one under assembly and two under Microsoft.NET/assembly; the
            // caption text begins with a space.
            search.PerformClick();
            Assert.Equal(3, Grid.Count);
            Assert.Equal(" Result Count: 3", Find<DataGrid>("dgrdasm").CaptionText);

            // Name "lph" and key "bb" filter by substring: Alpha 1.0 has key aaaa and Beta fails
            // on the name, which leaves only Alpha v4.0.
            Find<TextBox>("txtName").Text = "lph";
            Find<TextBox>("txtKey").Text = "bb";
            search.PerformClick();
            Assert.Equal(new[] { "Alpha v4.0" }, Names);

            Find<TextBox>("txtKey").Text = "";
            // With the key cleared and CLR4 unticked, only the CLR2 Alpha row remains, and its CLR
            // version is empty.
            Find<CheckBox>("chkCLR4").Checked = false;
            search.PerformClick();
            Assert.Equal(new[] { "Alpha " }, Names);

            // The text contains brackets and a star; the test expects an empty result rather than
            // an exception.
            Find<TextBox>("txtName").Text = "Alpha[*";
            search.PerformClick();
            Assert.Empty(Names);
        }

        [Fact]
        public void RefreshListRereadsTheFoldersAndKeepsTheFilter()
        {
            windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            Open();
            Find<TextBox>("txtName").Text = "Alpha";
            Find<Button>("btnSearch").PerformClick();
            windows.Add("assembly/GAC_MSIL/Alpha/2.0.0.0__aaaa");
            windows.Add("assembly/GAC_MSIL/Beta/1.0.0.0__aaaa");

            // Search alone still shows one Alpha although Alpha 2.0 and Beta were added, so it
            // filters the rows already loaded; Refresh rereads the folders and keeps the name
            // filter, which gives both Alpha versions but not Beta.
            Find<Button>("btnSearch").PerformClick();
            Assert.Equal(new[] { "Alpha " }, Names);

            Find<Button>("btnRefresh").PerformClick();
            Assert.Equal(new[] { "Alpha ", "Alpha " }, Names);
        }

        [Fact]
        public void SelectAllTicksAndUnticksEveryRow()
        {
            windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            windows.Add("assembly/GAC_MSIL/Beta/1.0.0.0__aaaa");
            Open();
            Find<Button>("btnSearch").PerformClick();

            // Setting Checked raises the same change event that a click raises.
            Find<CheckBox>("chkAll").Checked = true;
            Assert.All(Grid.Cast<DataRowView>(), row => Assert.True((bool)row[Constants.grdColRemove]));

            Find<CheckBox>("chkAll").Checked = false;
            Assert.All(Grid.Cast<DataRowView>(), row => Assert.False((bool)row[Constants.grdColRemove]));
        }

        [Fact]
        public void RemoveDeletesTickedRowsButProtectedKeysAndKeepsAFailedRow()
        {
            string removed = windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            string kept = windows.Add("assembly/GAC_MSIL/Beta/1.0.0.0__b77a5c561934e089");
            string failing = windows.Add("assembly/GAC_MSIL/Gamma/1.0.0.0__aaaa");
            string unticked = windows.Add("assembly/GAC_MSIL/Delta/1.0.0.0__aaaa");
            Open();
            // With nothing searched yet, the test expects only the confirmation dialog.
            Assert.Equal(new[] { "Confirmation" }, Answering(DialogResult.Yes, () => Find<Button>("btnRemove").PerformClick()));
            Find<Button>("btnSearch").PerformClick();
            foreach (DataRowView row in Grid)
            {
                // Ticks every row except Delta.
                row[Constants.grdColRemove] = !row[Constants.grdColAssmeblyName].Equals("Delta");
            }
            // Deletes Gamma's name folder after the search, so removing the Gamma row fails.
            Directory.Delete(Path.GetDirectoryName(failing), true);

            List<string> captions = Answering(DialogResult.Yes, () => Find<Button>("btnRemove").PerformClick());

            // Expected order: the confirmation, then one failure dialog naming Gamma, then a
            // summary.
            Assert.Equal(new[] { "Confirmation", "Cannot Remove Assembly Gamma", "Result" }, captions);
            Assert.False(Directory.Exists(removed));
            Assert.True(Directory.Exists(kept));
            Assert.True(Directory.Exists(unticked));
            // Alpha is gone. Beta stays because of its key, Delta stays because it is unticked,
            // and Gamma stays after its failure. The rows are sorted because their order is not
            // under test.
            Assert.Equal(new[] { "Beta ", "Delta ", "Gamma " }, Names.OrderBy(name => name));
        }

        [Fact]
        public void OpenWithIldasmRunsItOnTheRowsAssemblyOrShowsAnError()
        {
            string version = windows.Add("assembly/GAC_MSIL/Alpha/1.0.0.0__aaaa");
            string bin = Directory.CreateDirectory(Path.Combine(windows.Root, "bin")).FullName;
            string ildasm = Path.Combine(bin, "ildasm");
            // A shell script that writes its arguments to ildasm.args beside itself; this needs a
            // Unix-like host with sh and chmod.
            File.WriteAllText(ildasm, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x " + ildasm).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Open();
            Find<Button>("btnSearch").PerformClick();
            ContextMenuStrip menu = Find<DataGrid>("dgrdasm").ContextMenuStrip;
            // Raises ItemClicked as a click on the menu's item does.
            Action open = () => typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[0]) });
            try
            {
                // Puts the script first on PATH so that launching ildasm runs it.
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
                Assert.Equal(new[] { "Confirmation" }, Answering(DialogResult.OK, open));
                // The script received the full path of Alpha.dll inside the version folder.
                Assert.Equal(Path.Combine(version, "Alpha.dll"), File.ReadAllText(ildasm + ".args").Trim());

                // PATH now names only a folder that does not exist, so the launch fails and an
                // Error dialog is expected after the confirmation.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(windows.Root, "nothing"));
                Assert.Equal(new[] { "Confirmation", "Error" }, Answering(DialogResult.OK, open));
            }
            finally
            {
                // PATH belongs to the whole process, so it is restored even when an assertion
                // fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}

/*
 * Lists assemblies found in assembly-cache style folder trees and can open one of them in ildasm.
 * The layout read is root, then architecture folder, then assembly-name folder, then version
 * folder. Each version folder becomes one row of the shared Assemblies table. The constructor
 * defines the table's columns, GetAssemblyList clears and refills it through addAssembly and
 * AssemblyInfoPersister, and it always returns the same table instance. GetAssemblyDir finds one
 * version folder by its name parts, and ildasm uses it to start ildasm on a file there and waits
 * for ildasm to exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Diagnostics;

namespace ForceGACRemover
{
    public class AssemblySearch
    {
        /// <summary>
        /// Built once in the constructor and refilled in place, so any grid bound to it sees each
        /// new scan.
        /// </summary>
        public DataTable Assemblies;

        /// <summary>
        /// Columns are added in the order the grdIndx constants assume. The Remove column defaults
        /// to false and rejects DBNull, so new rows start unticked.
        /// </summary>
        public AssemblySearch()
        {
            Assemblies = new DataTable();

            Assemblies.Columns.Add(Constants.grdColRemove, Type.GetType("System.Boolean"));
            Assemblies.Columns.Add(Constants.grdColAssmeblyName, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColPublicKey, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColCulture, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColProcessArchitecture, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColVersion, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColLastModified, Type.GetType("System.DateTime"));
            Assemblies.Columns.Add(Constants.grdColDirectory, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColBackUpDir, Type.GetType("System.String"));
            Assemblies.Columns.Add(Constants.grdColCLRVersion, Type.GetType("System.String"));

            Assemblies.Columns[Constants.grdColRemove].DefaultValue = false;
            Assemblies.Columns[Constants.grdColRemove].AllowDBNull = false;
        }

        /// <summary>
        /// Either root may be null and is then skipped. Both roots' architecture folders are
        /// merged, and each assembly-name folder below them is handed to addAssembly.
        /// </summary>
        public DataTable GetAssemblyList(DirectoryInfo gacDir2, DirectoryInfo gacDir4)
        {
            List<DirectoryInfo> lstDir = new List<DirectoryInfo>();
            if (gacDir2 != null)
            {
                DirectoryInfo[] topDirGAC2 = gacDir2.GetDirectories();
                lstDir.AddRange(topDirGAC2);
            }
            if (gacDir4 != null)
            {
                DirectoryInfo[] topDirGAC4 = gacDir4.GetDirectories();
                lstDir.AddRange(topDirGAC4);
            }

            // Clearing here keeps repeated scans from piling up duplicate rows.
            Assemblies.Clear();
            if (lstDir == null)
            {
                return null;
            }
            foreach (DirectoryInfo dir in lstDir)
            {
                foreach (DirectoryInfo adir in dir.GetDirectories())
                {
                    addAssembly(adir);
                }
            }

            return Assemblies;
        }

        /// <summary>
        /// dir is an assembly-name folder. Each of its subfolders is a version folder, and folders
        /// whose names don't parse are left out.
        /// </summary>
        private void addAssembly(DirectoryInfo dir)
        {
            foreach (DirectoryInfo adir in dir.GetDirectories())
            {
                DataRow drAssemblyInfo = AssemblyInfoPersister(adir);

                if (drAssemblyInfo != null)
                {
                    Assemblies.Rows.Add(drAssemblyInfo);
                }
            }
        }

        /// <summary>
        /// The row is created from the table's schema but not added to it; the caller adds it. The
        /// parent folder gives the name and the grandparent gives the architecture.
        /// </summary>
        public DataRow AssemblyInfoPersister(DirectoryInfo assemblyDir)
        {
            DataRow assemblyDataRow = Assemblies.NewRow();

            assemblyDataRow[Constants.grdColDirectory] = assemblyDir.Parent.FullName;

            // The tests run in order on substrings, so "GAC_32" gives "32bit" and a name
            // containing none of the three markers matches no branch.
            if (assemblyDir.Parent.Parent.Name.Contains("MSIL"))
            {
                assemblyDataRow[Constants.grdColProcessArchitecture] = "MSIL";
            }
            else if (assemblyDir.Parent.Parent.Name.Contains("_32"))
            {
                assemblyDataRow[Constants.grdColProcessArchitecture] = "32bit";
            }
            else if (assemblyDir.Parent.Parent.Name.Contains("_64"))
            {
                assemblyDataRow[Constants.grdColProcessArchitecture] = "64bit";
            }
            else
            {
                assemblyDataRow[Constants.grdColProcessArchitecture] = null;
            }

            assemblyDataRow[Constants.grdColAssmeblyName] = assemblyDir.Parent.Name;
            // The timestamp comes from the assembly-name folder, not from the version folder.
            assemblyDataRow[Constants.grdColLastModified] = assemblyDir.Parent.LastWriteTime;
            assemblyDataRow[Constants.grdColRemove] = false;

            String[] splittedFolderName = assemblyDir.Name.Split("_".ToCharArray());
            if (splittedFolderName.Length == 3)
            {
                assemblyDataRow[Constants.grdColVersion] = splittedFolderName[0];
                assemblyDataRow[Constants.grdColCulture] = splittedFolderName[1];
                assemblyDataRow[Constants.grdColPublicKey] = splittedFolderName[2];
                assemblyDataRow[Constants.grdColCLRVersion] = "";
            }
            else if (splittedFolderName.Length == 4)
            {
                assemblyDataRow[Constants.grdColVersion] = splittedFolderName[1];
                assemblyDataRow[Constants.grdColCulture] = splittedFolderName[2];
                assemblyDataRow[Constants.grdColPublicKey] = splittedFolderName[3];
                assemblyDataRow[Constants.grdColCLRVersion] = splittedFolderName[0];
            }
            else
            {
                // Any other part count drops the folder from the list.
                return null;
            }

            return assemblyDataRow;
        }

        /// <summary>
        /// assemblyPath is an assembly-name folder. The method returns the first subfolder, in
        /// enumeration order, whose parts match exactly and case-sensitively, or null. Note the
        /// parameter order differs from the folder's version_culture_key order.
        /// </summary>
        public static DirectoryInfo GetAssemblyDir(String assemblyPath, String version, String publicKey, String culture)
        {
            if (String.IsNullOrEmpty(assemblyPath))
            {
                return null;
            }

            DirectoryInfo di = new DirectoryInfo(assemblyPath);
            DirectoryInfo[] dirs = di.GetDirectories();

            foreach (DirectoryInfo adir in dirs)
            {
                String[] splittedFolderName = adir.Name.Split("_".ToCharArray());

                if (splittedFolderName.Length == 3)
                {
                    if (version == splittedFolderName[0] &&
                        culture == splittedFolderName[1] &&
                        publicKey == splittedFolderName[2])
                    {
                        return adir;
                    }
                }
                else if (splittedFolderName.Length == 4)
                {
                    if (version == splittedFolderName[1] &&
                        culture == splittedFolderName[2] &&
                        publicKey == splittedFolderName[3])
                    {
                        return adir;
                    }
                }
            }

            return null;
        }

        public static void ildasm(String assemblyPath, String version, String publicKey, String culture)
        {
            DirectoryInfo di = GetAssemblyDir(assemblyPath, version, publicKey, culture);
            if (di == null)
            {
                return;
            }

            String files = "";
            // When several files have a DLL or EXE extension, checked case-insensitively, the last
            // one enumerated is kept.
            foreach (FileInfo fi in di.GetFiles())
            {
                if (fi.Extension.ToUpper().Contains("DLL") || fi.Extension.ToUpper().Contains("EXE"))
                {
                    files = fi.FullName;
                }
            }

            // Runs whenever the folder holds any file, so ildasm may start with no argument.
            if (di != null && di.GetFiles().Length > 0)
            {
                Process prc = new Process();
                prc.EnableRaisingEvents = false;
                prc.StartInfo.FileName = "ildasm";
                // Quoting keeps a path with spaces as one argument.
                prc.StartInfo.Arguments = files.Length > 0 ? "\"" + files + "\"" : files;
                prc.Start();
                // Blocks the calling thread until ildasm is closed.
                prc.WaitForExit();
            }
        }
    }
}

/*
 * Holds the table's column names, used as keys, and their zero-based positions, used as indexes.
 */
using System;

namespace ForceGACRemover
{
    public class Constants
    {
        public static String grdColRemove = "Remove";
        public static String grdColAssmeblyName = "AssmeblyName";
        public static String grdColPublicKey = "PublicKey";
        public static String grdColCulture = "Culture";
        public static String grdColProcessArchitecture = "ProcessArchitecture";
        public static String grdColVersion = "Version";
        public static String grdColLastModified = "LastModified";
        public static String grdColDirectory = "Directory";
        public static String grdColBackUpDir = "BackUpDir";
        public static String grdColCLRVersion = "CLRVersion";
        
        /// <summary>
        /// Each index must match the position at which AssemblySearch's constructor adds that
        /// column, so reordering those Columns.Add calls means updating these values.
        /// </summary>
        public static Int32 grdIndxRemove = 0;
        public static Int32 grdIndxAssmeblyName = 1;
        public static Int32 grdIndxPublicKey = 2;
        public static Int32 grdIndxCulture = 3;
        public static Int32 grdIndxProcessArchitecture = 4;
        public static Int32 grdIndxVersion = 5;
        public static Int32 grdIndxLastModified = 6;
        public static Int32 grdIndxDirectory = 7;
        public static Int32 grdIndxBackUpDir = 8;
        public static Int32 grdIndxCLRVersion = 9;
    }
}

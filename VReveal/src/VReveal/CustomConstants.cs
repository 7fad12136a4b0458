/*
 * Shared enums, per-user file paths and message constants used across the program. The path fields
 * are built once, when the type is first used, from the system's per-user folders.
 */
using System;

namespace VReveal
{
    public class CustomConstants
    {
        public enum EditionVersion { Standard = 0, Professional };
        /// <summary>
        /// Each enum starts at zero, so its first member is the value of any unassigned field, e.g.
        /// a ReopeningStatus built without arguments has ReportSelected.
        /// </summary>
        public enum AbortAndSaveContext { NoAbortion = 0, StdAddVideo, ProRemove, RemoveAll, Closing };
        public enum ReportAction { ReportSelected = 0, ReportAll };
        /// <summary>
        /// SortOrder and VFBSortCriteria choose the branches in Comparisons.CompareFolderBrowsers.
        /// </summary>
        public enum SortOrder { Ascending = 0, Descending };
        public enum VFBSortCriteria { Name = 0, Date };

        /// <summary>
        /// Per-user folders under DraneNia\vReveal; the local one holds the GPU log, the roaming one
        /// the arguments and report files.
        /// </summary>
        public static string LocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DraneNia\vReveal";
        public static string ApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\DraneNia\vReveal";
        /// <summary>
        /// Static fields initialize in textual order, so ApplicationData must stay above these or
        /// they would be built from null, giving just "\arguments.xml".
        /// </summary>
        public static string argsFileName = ApplicationData + @"\arguments.xml";
        public static string reportFileName = ApplicationData + @"\report.xml";

        public static String gpuLogPath = LocalApplicationData + @"\GPU.log";

        public const int CM_LOAD_VIDEO = 0x0401;
        public const int CM_AUTOPLAY = 0x0402;
        public const int CM_RESTART = 0x069A;
    }
}

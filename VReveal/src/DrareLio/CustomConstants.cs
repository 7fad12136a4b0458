using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DrareLio
{
    /// <summary>
    /// Message IDs start at 0x0400 (WM_USER) so they do not collide with system window messages.
    /// </summary>
    public class CustomConstants
    {
        // Messages Declaration
        public const int CM_LOAD_VIDEO = 0x0400 + 1;
        public const int CM_RESTART = 0x0400 + 666;

        // Enumerations Declaration         
        public enum EditionVersion
        {
            Standard,
            Professional
        };

        public enum SortOrder
        {
            Ascending,
            Descending
        };

        public enum VFBSortCriteria
        {
            Name,
            Date
        };

        public enum AbortAndSaveContext
        {
            NoAbortion, 	// No need to abort & save
            StdAddVideo,	// Abort & save when adding 1 video in Standard version
            ProRemove,	// Abort & save when removing 1 video in Professional version
            RemoveAll,	// Abort & save when removing all videos
            Closing 		// Abort & save when the application is about to exit 
        };

        public enum ReportAction
        {
            ReportSelected,
            ReportAll
        };


        // Paths Declaration         
        public static string LocalApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\ExampleSoft\\vReveal";
        /// <summary>
        /// Roaming application data folder. Both XML files below live here, so they follow the
        /// user's profile, unlike LocalApplicationData.
        /// </summary>
        public static string ApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ExampleSoft\\vReveal";

        public static string argsFileName = ApplicationData + "\\arguments.xml";
        public static string reportFileName = ApplicationData + "\\report.xml";
    }
}

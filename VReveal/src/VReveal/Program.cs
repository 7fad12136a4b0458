/*
 * Starts the desktop application. Main checks that WMVCore.DLL exists, then either hands the
 * command line to an already running window or continues a fresh start. A fresh start prepares the
 * data folders, copies older shared data, loads and merges settings, runs protection and GPU
 * checks, applies the chosen culture, and runs MainForm until it closes. The order matters:
 * folders must exist before settings are saved, and the culture is set before MainForm is built.
 * EventEntry is a small read-only record with either a date, title and type, or a folder path
 * stamped with its last write time.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using System.Diagnostics;
using VReveal.Controls;
using VReveal.Tools;
using DraneNia.Core;
using System.IniFiles;
using System.IO.Pipes;
using System.Management;
using System.Globalization;
using DrareLio;
using DraneNia.Protection;

namespace VReveal
{
    static class Program
    {

        /// <summary>
        /// Main resets this to false just before the main form is built; other code may set it
        /// while the form runs.
        /// </summary>
        public static bool Restart = false;
        public static string myCultureInfo = CultureInfo.CurrentCulture.Name;
        public static CultureInfo systemCulture = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Written only by CheckGPUs, which runs once during startup before the main form exists.
        /// </summary>
        public static bool LlanoGPUVisionDetected = false;

        [STAThread]
        static int Main()
        {
            // checking if WMV framework is installed
            string checkWMVCore = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\WMVCore.DLL";
            // This check runs before anything else, so a missing library ends the program with
            // exit code 1 before any folder, setting or window is touched.
            if (!File.Exists(checkWMVCore))
            {
                string message = Localization.useString("strLocNoMediaPlayer");
                MessageBox.Show(message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            // Set before anything else in DraneNia.Core uses the IPC helper.
            DraneNia.Core.IPCHelper.RuntimeExecutable = "vRevealR.exe";

            // Preparse command line for single instance check
            CommandLineParser cmdLine = new CommandLineParser(Environment.GetCommandLineArgs());

            // If a process with this name already has a main window, this launch only passes on
            // its arguments. It saves them, brings that window to the front, restores it if
            // minimized, and posts either the autoplay or the load-video message. It then exits
            // with 1, so the first such process found is the only one contacted.
            Process[] processes = Process.GetProcessesByName("vRevealG");
            foreach (Process process in processes)
            {
                if (process.MainWindowHandle != IntPtr.Zero)
                {
                    Arguments filesToBeImported = new Arguments();
                    filesToBeImported.files = Environment.GetCommandLineArgs();
                    filesToBeImported.Save();
                    Win32API.SetForegroundWindow(process.MainWindowHandle);
                    if (Win32API.IsIconic(process.MainWindowHandle))
                    {
                        Win32API.ShowWindowAsync(process.MainWindowHandle, 9);
                    }
                    if (cmdLine.autoPlay)
                    {
                        Win32API.PostMessage(process.MainWindowHandle, CustomConstants.CM_AUTOPLAY, 0, 0);
                    }
                    else
                    {
                        Win32API.PostMessage(process.MainWindowHandle, CustomConstants.CM_LOAD_VIDEO, 0, 0);
                    }
                    return 1;
                }
            }

            // Only a command line that sets the launch flag may start a new instance once no
            // running window was found.
            if (!cmdLine.launch)
            {
                //vRevealG is not running so do not launch it
                return 1;
            }

            if (cmdLine.restarted)
            {
                // Posts the restart message to the window handle named on the command line.
                Win32API.PostMessage(cmdLine.restartedHWnd, CustomConstants.CM_RESTART, 0, 0);
            }

            // Both folders are created here because Restore10Database and DesktopConfigFromIni
            // copy and save files into ApplicationData.
            if (!Directory.Exists(CustomConstants.LocalApplicationData))
            {
                Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            }
            if (!Directory.Exists(CustomConstants.ApplicationData))
            {
                Directory.CreateDirectory(CustomConstants.ApplicationData);
            }

            Restore10Database();

            InitProtection();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);

            DesktopConfig desktopConfig = DesktopConfigFromIni();

            // The culture stored in the settings replaces the system culture. The older "zh-CHS"
            // name is turned into "zh-CN" before it reaches the CultureInfo constructor below,
            // which throws for names it does not recognise.
            myCultureInfo = desktopConfig.culture;
            if (myCultureInfo == "zh-CHS")
            {
                myCultureInfo = "zh-CN";
            }

            SplashForm.ShowSplash(!DrmUtil.Protection.IsTrialVersion());


            // Any GPU log left from a previous run is deleted before Common.Initialize.
            if (File.Exists(CustomConstants.gpuLogPath))
                File.Delete(CustomConstants.gpuLogPath);

            Common.Initialize();



            CheckGPUs();

            Common.CheckResult();
            Restart = false;
            // The culture goes on the UI thread and on Application before MainForm is built, so
            // the form's text and number formats use it.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(myCultureInfo);
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            Application.CurrentCulture = ci;

            MainForm mainForm = new MainForm();
            mainForm.commandLine = cmdLine;

            FontPatcher.SetSystemFont(mainForm);
            Application.Run(mainForm);

            // Runs only after Application.Run returns, once the main form has closed.
            DraneNia.Core.vRevealProtection.RefreshArmadillo();

            return 0;
        }

        /// <summary>
        /// Asks GPU for the device count and reads each device name in order. It sets the flag and
        /// stops at the first name containing "beavercreek", compared in lower case, so
        /// "BeaverCreek" also matches. With zero devices the flag stays false.
        /// </summary>
        private static void CheckGPUs()
        {            
            int cudaCount = GPU.getDeviceCount();

            LlanoGPUVisionDetected = false;

            if (cudaCount > 0)
            {
                for (int i = 0; i < cudaCount; i++)
                {
                    string name = GPU.getDeviceName(i);
                    if (name.ToLowerInvariant().Contains("beavercreek"))
                    {
                        LlanoGPUVisionDetected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies database.xml, monitor.xml and every file in thumbs from the shared
        /// application-data folder into the per-user folder. Any exception, including File.Copy
        /// finding a destination file already there, stops the remaining copies and is swallowed,
        /// so startup always continues.
        /// </summary>
        static private void Restore10Database()
        {
            string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\DraneNia\\vReveal";

            try
            {
                if (File.Exists(commonAppData + "\\database.xml"))
                {
                    File.Copy(commonAppData + "\\database.xml", CustomConstants.ApplicationData + "\\database.xml");
                }

                if (File.Exists(commonAppData + "\\monitor.xml"))
                {
                    File.Copy(commonAppData + "\\monitor.xml", CustomConstants.ApplicationData + "\\monitor.xml");
                }

                if (!Directory.Exists(CustomConstants.ApplicationData + "\\thumbs"))
                {
                    Directory.CreateDirectory(CustomConstants.ApplicationData + "\\thumbs");
                }

                if (Directory.Exists(commonAppData + "\\thumbs"))
                {
                    string[] thumbs = Directory.GetFiles(commonAppData + "\\thumbs");
                    for (int i = 0; i < thumbs.Length; i++)
                    {
                        File.Copy(thumbs[i], CustomConstants.ApplicationData + "\\thumbs\\" + Path.GetFileName(thumbs[i]));
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// If vRevealSetup.ini exists, its culture, registration and usage-stats values overwrite
        /// the loaded settings. The settings are saved and the ini file is deleted, so those values
        /// are applied only once. The ini strings must be exactly "1" and "true" to enable their
        /// options; "True" counts as false.
        /// </summary>
        static private DesktopConfig DesktopConfigFromIni()
        {
            //load the desktoop config from the database.xml.  If it fails (file not exist or xml corrupted create a
            //new desktop config object.  Override the version in the database with anyconfiguration in vRevealSetup.ini
            //and store it in the database.  Return that desktop config.
            DateTime start = DateTime.Now;
            DesktopConfig config;
            try
            {
                config = DesktopConfig.Load();
            }
            catch (Exception)
            {
                // A failed load, for any exception, gives a fresh DesktopConfig with no error
                // shown.
                config = new DesktopConfig();
            }

            if (File.Exists(CustomConstants.ApplicationData + "\\vRevealSetup.ini"))
            {
                IniFile iniFile = new IniFile(CustomConstants.ApplicationData + "\\vRevealSetup.ini");
                config.culture = iniFile.GetString("General", "installer_culture", "en-US");
                config.useQuickTime = iniFile.GetString("General", "quicktime_registered", "0") == "1";
                config.sendUsageStats = iniFile.GetString("General", "send_usage_stats", "false") == "true";
                config.Save();
                File.Delete(CustomConstants.ApplicationData + "\\vRevealSetup.ini");
            }
            Console.WriteLine("DesktopConfigFromIni: " + (DateTime.Now - start).Milliseconds + "  ms");
            return config;
        }

        /// <summary>
        /// The protection implementation must be registered with DrmUtil before
        /// DrmUtil.Protection.Init is called. If Init returns false, its error message is shown and
        /// the process is killed, so Main never reaches the splash screen.
        /// </summary>
        private static void InitProtection()
        {


            DraneNia.Protection.IProtection protection = null;
            protection = new vRevealProtectionImplementation();
            DraneNia.Protection.DrmUtil.Init(protection);

            bool protectResult = DrmUtil.Protection.Init();

            if (!protectResult)
            {
                string message = DrmUtil.Protection.GetErrorMessage();
                MessageBox.Show(message, "Warning", MessageBoxButtons.OK);

                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }            
        }

        /// <summary>
        /// Shows the exception text when there is one, otherwise the event arguments; the process
        /// is not stopped here.
        /// </summary>
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                MessageBox.Show(e.ExceptionObject.ToString());
            }
            else
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Shows the fatal-error dialog modally and kills the process only after the user closes
        /// it.
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            FatalErrorForm dialog = new FatalErrorForm();
            dialog.exception = e;
            dialog.ShowDialog();

            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }

    /// <summary>
    /// Values are set only through the constructors, since every property is get-only. The
    /// parameterless constructor leaves the type as Custom, the first enum member, with an empty
    /// title and path and a default date.
    /// </summary>
    public class EventEntry
    {
        public enum Type
        {
            Custom,
            Folder,
            Year,
            Month,
            Day
        }

        private DateTime _eventDate;
        public DateTime eventDate
        {
            get { return _eventDate; }
        }

        private string _eventTitle = "";
        public string eventTitle
        {
            get { return _eventTitle; }
        }

        private string _eventPath = "";
        public string eventPath
        {
            get { return _eventPath; }
        }

        private Type _eventType;
        public Type eventType
        {
            get { return _eventType; }
        }

        public EventEntry()
        {
        }

        public EventEntry(DateTime date, string title, Type type)
        {
            _eventDate = date;
            _eventTitle = title;
            _eventType = type;
        }

        /// <summary>
        /// The date comes from the file system's last write time for the given path, and the title
        /// stays empty.
        /// </summary>
        public EventEntry(string folderPath)
        {
            _eventType = Type.Folder;
            _eventPath = folderPath;
            _eventDate = File.GetLastWriteTime(folderPath);
        }
    }
}

/*
 * Starts the desktop application and decides whether this process should run at all. Main exits
 * early when a required media library is missing or another instance already has a window, handing
 * its command-line arguments over and activating that window. Otherwise it prepares the data
 * folders, copies older shared data into the per-user folder, initializes the framework and
 * protection, loads settings (importing and deleting a one-time setup ini), applies the configured
 * culture, and runs the main form. Unhandled exceptions are shown in message boxes.
 */
namespace DrareLio
{
	using System;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;
	using System.IniFiles;
	using System.IO;
	using DraneNia.Protection;
	using TalvaTia;
    using DraneNia.Core;
	using TalvaTia.Common;
	using Micromedia;

	internal static class Program
	{
		/// <summary>
		/// Reset to false in Main before the main form is created.
		/// </summary>
		public static bool Restart = false;
		/// <summary>
		/// Starts as the current culture name and is replaced by the configured culture before the
		/// main form is built.
		/// </summary>
		public static string myCultureInfo = CultureInfo.CurrentCulture.Name;
		/// <summary>
		/// Captured at type initialization, before Main changes the thread cultures, so it keeps
		/// the UI culture the process started with.
		/// </summary>
		public static CultureInfo systemCulture = CultureInfo.CurrentUICulture;

		/// <summary>
		/// The main entry pointz for the application.
		/// </summary>
		[STAThread]
		static int Main()
		{
		    // Without WMVCore.DLL in the system folder, a localized error is shown and the process
		    // exits with code 1.
		    string sysPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            if (!File.Exists(sysPath + @"\WMVCore.DLL"))
            {
                string str = Localization.useString("strLocNoMediaPlayer");
                MessageBox.Show(str, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;

            }
		    IPCHelper.RuntimeExecutable = "vRevealR.exe";

			CommandLineParser cp = new CommandLineParser(Environment.GetCommandLineArgs());
		    // Check if something already running
			Process[] processes = Process.GetProcessesByName("vRevealG");
			foreach (Process proc in processes)
			{
                if (proc.MainWindowHandle!=IntPtr.Zero) 
                {
                    Arguments args = new Arguments();
                    args.files = Environment.GetCommandLineArgs();
                    args.Save();
                    Win32API.SetForegroundWindow(proc.MainWindowHandle);
                    if (Win32API.IsIconic(proc.MainWindowHandle))
                    {
                        Win32API.ShowWindowAsync(proc.MainWindowHandle, 9); // 9 = SW_RESTORE
                    }
                    Win32API.PostMessage(proc.MainWindowHandle, (uint)UIMessages.msgActivateWindow, 0, 0);

                    return 1;
                }
			}
            // The parser can decline to launch, in which case Main exits with 1 before touching
            // any folders.
            if (!cp.launch)
                return 1;
			// Tells the window handle from the command line that the mode switch has finished.
			if (cp.restarted)
			{
				Win32API.PostMessage(cp.restartedHWnd, (uint)UIMessages.msgModeSwitchFinished, 0, 0);
			}

            // Both folders must exist before Restore10Database copies files into ApplicationData.
            if (!Directory.Exists(CustomConstants.LocalApplicationData))
            {
                System.IO.Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            }
            if (!Directory.Exists(CustomConstants.ApplicationData))
            {
                System.IO.Directory.CreateDirectory(CustomConstants.ApplicationData);
            }
		    Restore10Database();
			// Init DraneNia framework
			Common.Initialize();
			InitProtection();

		    // Read through DrmUtil.Protection, which InitProtection sets up above; the trial
		    // result is passed to the splash screen.
		    bool trial = DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();
            CarmelSplashForm.ShowSplashScreen(!trial);

            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(true);
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
			Application.ThreadException +=
				new ThreadExceptionEventHandler(Application_ThreadException);

            // Loaded before the thread cultures are set, since it supplies the culture name used
            // below.
            DesktopConfig config = DesktopConfigFromIni();

            myCultureInfo = config.culture; 
            DraneNia.Core.Common.CheckResult();

			Restart = false;

			// Applied to the thread and the application before MainForm is constructed, so the
			// form is built under this culture.
			CultureInfo ci = new CultureInfo(myCultureInfo);
			Thread.CurrentThread.CurrentUICulture = ci;
			Thread.CurrentThread.CurrentCulture = ci;
            Application.CurrentCulture = ci;
			var main = new MainForm();
            DrareLio.Tools.FontPatcher.SetSystemFont(main);
			Application.Run(main);
			// Runs only after the main form's message loop has ended.
			vRevealProtection.RefreshArmadillo();
			return 0;
		}

        /// <summary>
        /// File.Copy does not overwrite here, so it throws when a target already exists; the empty
        /// catch swallows that or any other error and skips the remaining steps.
        /// </summary>
        private static void Restore10Database()
        {
            string apd = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DraneNia\vReveal";
            try
            {
                if (File.Exists(apd + @"\database.xml"))
                {
                    File.Copy(apd + @"\database.xml", CustomConstants.ApplicationData + @"\database.xml", false);
                }
                if (File.Exists(apd + @"\monitor.xml"))
                {
                    File.Copy(apd + @"\monitor.xml", CustomConstants.ApplicationData + @"\monitor.xml", false);
                }
                if (!Directory.Exists(CustomConstants.ApplicationData+@"\thumbs"))
                {
                    Directory.CreateDirectory(CustomConstants.ApplicationData + @"\thumbs");
                }
                if (Directory.Exists(apd + @"\thumbs"))
                {
                    string[] files = Directory.GetFiles(apd + @"\thumbs");
                    foreach (string f in files)
                    {
                        File.Copy(f, CustomConstants.ApplicationData + @"\thumbs\" + Path.GetFileName(f), false);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Any failure loading the saved settings falls back to a new default DesktopConfig.
        /// </summary>
        private static DesktopConfig DesktopConfigFromIni()
        {
            DateTime tStart = DateTime.Now;

            DesktopConfig currentConfig;
            try
            {
                currentConfig = DesktopConfig.Load();
            }
            catch (Exception)
            {
                currentConfig = new DesktopConfig();
            }
            // The setup ini is read once: its values replace the three settings, the config is
            // saved, and the file is deleted so later starts skip this.
            if (File.Exists(CustomConstants.ApplicationData + @"\vRevealSetup.ini"))
            {
                IniFile iniSetup = new IniFile(CustomConstants.ApplicationData + @"\vRevealSetup.ini");
                currentConfig.culture = iniSetup.GetString("General", "installer_culture", "en-US");
                currentConfig.useQuickTime = (iniSetup.GetString("General", "quicktime_registered", "0") == "1");
                currentConfig.sendUsageStats = (iniSetup.GetString("General", "send_usage_stats", "false") == "true");
                currentConfig.Save();
                File.Delete(CustomConstants.ApplicationData + @"\vRevealSetup.ini");
            }

            // TimeSpan.Milliseconds is only the millisecond part, so 1.25 seconds prints 250.
            Console.WriteLine("DesktopConfigFromIni: " + (DateTime.Now - tStart).Milliseconds + "  ms");
            return currentConfig;
        }


	    /// <summary>
	    /// Registers the implementation with DrmUtil, then initializes it; on failure the error
	    /// text is shown and the process is killed, so Main goes no further.
	    /// </summary>
	    private static void InitProtection()
	    {
	        IProtection protection = null;
            protection = new vRevealProtectionImplementation();
	        DrmUtil.Init(protection);
            bool ok = DrmUtil.Protection.Init();
            if (!ok)
            {
                string tmpStr = DrmUtil.Protection.GetErrorMessage();
                MessageBox.Show(tmpStr, "Warning", MessageBoxButtons.OK);
                Process.GetCurrentProcess().Kill();
            }
        }

		/// <summary>
		/// Shows the exception text, or the event arguments' own text when no exception object is
		/// supplied.
		/// </summary>
		public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (e.ExceptionObject != null)
				MessageBox.Show(e.ExceptionObject.ToString());
			else
				MessageBox.Show(e.ToString());
		}

		/// <summary>
		/// Same display as the domain handler, for exceptions raised on a Windows Forms thread.
		/// </summary>
		public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (e.Exception != null)
				MessageBox.Show(e.Exception.ToString());
			else
				MessageBox.Show(e.ToString());
		}

	}

}

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Core;
using UploadServer;
using VReveal;
using Xunit.Sdk;

[assembly: PostToTheTestThread]

/// <summary>
/// What the test classes that run the program share, done once before the first of them: the
/// start as Program.Main makes it (the runtime, the program's folders, the licence protection and
/// the engine), thumbgen.exe beside the running exe (here the test host), and the stand-in server
/// on the address the tests' OutsideHosts setting (App.config) points the outside hosts at.
/// </summary>
static class TestProgram
{
    public static readonly StandInServer Server;

    static TestProgram()
    {
        string bin = Path.GetDirectoryName(typeof(TestProgram).Assembly.Location);
        IPCHelper.RuntimeExecutable = Path.Combine(bin, "vRevealR.exe");
        File.Copy(Path.Combine(bin, "thumbgen.exe"), Path.Combine(Application.StartupPath, "thumbgen.exe"), true);
        Directory.CreateDirectory(CustomConstants.LocalApplicationData);
        Directory.CreateDirectory(CustomConstants.ApplicationData);
        typeof(MainForm).Assembly.GetType("VReveal.Program").GetMethod("InitProtection", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Common.Initialize();
        Server = new StandInServer(new Uri(UploadServices.OutsideHosts.Map("http://outside/")).Port);
        Server.Accounts["ann@example.com"] = "sea";
    }

    public static void Start()
    {
    }
}

/// <summary>
/// Before each test, what the program posts to its window's thread (a BackgroundWorker's
/// completion, for one) goes to the test's own thread: Mono's WindowsFormsSynchronizationContext
/// posts to a control of the thread that made the first one, and xunit does not run every test on
/// one thread.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
class PostToTheTestThread : BeforeAfterTestAttribute
{
    public override void Before(MethodInfo methodUnderTest)
    {
        // making a window installs a context of its own on this thread, which the test may not want
        SynchronizationContext current = SynchronizationContext.Current;
        Control target = new Control();
        target.CreateControl();
        SynchronizationContext.SetSynchronizationContext(current);
        RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
        typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, target);
    }
}

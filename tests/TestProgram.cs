using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DraneNia.Core;
using UploadServer;
using VReveal;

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

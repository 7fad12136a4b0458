/*
 * Runs the main window on a real message loop. Each test saves a DesktopConfig with the tip of the
 * day, update checks and the indexer splash turned off, then builds MainForm and starts a
 * one-second Forms timer. On the window's thread, that timer first closes any open modal dialog,
 * then acts on the window and closes it so that Application.Run returns. Results leave the tick
 * through captured locals and are asserted after the loop ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DraneNia.Core;
using VReveal;
using VReveal.Fix;
using VReveal.Share;
using Xunit;

// The main window started the way Program.Main starts it, behind the licence protection.
public class MainFormTests
{
    /// <summary>
    /// Searches depth-first: each child is tested, then its own subtree is searched before the next
    /// sibling, so the first match in that order wins. The parent itself is never tested, and null
    /// means no match.
    /// </summary>
    static T Find<T>(Control parent) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            T found = c as T ?? Find<T>(c);
            if (found != null) return found;
        }
        return null;
    }

    [Fact]
    public void MainFormJoinsTheWorkspacesAndSavesOnClose()
    {
        TestProgram.Start();
        DesktopConfig config = new DesktopConfig();
        config.showTipOfTheDay = config.checkUpdates = config.showPerformanceIndexerSplash = false;
        config.Save();

        MainForm form = new MainForm();
        BrowseWorkspace browse = null;
        FixWorkspace fix = null;
        Timer timer = new Timer { Interval = 1000 };
        // Each tick closes at most one modal dialog and then returns, so two stacked dialogs take
        // two ticks before the window is touched.
        timer.Tick += (s, e) =>
        {
            // The trial state shows the welcome dialog at every start.
            foreach (Form open in Application.OpenForms)
                if (open.Modal) { open.Close(); return; }
            // Stopped first, so that no further tick runs while the window closes.
            timer.Stop();
            // BrowseWorkspace is a top-level form found by name among the open forms, while
            // FixWorkspace sits inside the main window's own controls.
            browse = (BrowseWorkspace)Application.OpenForms["BrowseWorkspace"];
            fix = Find<FixWorkspace>(form);
            form.Location = new Point(37, 41);
            browse.ItemsInRow = 4;
            form.Close();
        };
        timer.Start();
        Application.Run(form);

        Assert.Equal("MainForm", form.Name);
        Assert.NotNull(browse);
        Assert.Same(browse.FixPlayer, fix.FixPlayer);
        Assert.NotNull(ShareController.Instance);
        // the close saves where the window stood
        Assert.Equal(new Point(37, 41), DesktopConfig.Load().location);
        // and the gallery's zoom, which the next start's SetupDesktop reads
        Assert.Equal(4, DesktopConfig.Load().galleryItemsInRow);
    }

    [Fact]
    public void TabButtonsSwitchTheWorkspaceWhenClicked()
    {
        TestProgram.Start();
        DesktopConfig config = new DesktopConfig();
        config.showTipOfTheDay = config.checkUpdates = config.showPerformanceIndexerSplash = false;
        config.Save();

        MainForm form = new MainForm();
        Func<string, DraneNia.Skin.Button> tab = name => (DraneNia.Skin.Button)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        string shown = "";
        Timer timer = new Timer { Interval = 1000 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms)
                if (open.Modal) { open.Close(); return; }
            timer.Stop();
            // A new config starts in player-only mode, which the first tab click leaves; then each
            // tab is left and reached again.
            foreach (string name in new[] { "buttonEnhance", "buttonShare", "buttonOrganize", "buttonShare", "buttonEnhance" })
            {
                tab(name).PerformClick();
                // Each click appends one letter per visible workspace, so five clicks that each
                // leave exactly one workspace visible give "ESOSE".
                shown += (Find<FixWorkspace>(form).Visible ? "E" : "") + (Find<DrareLio.Share.ShareMain>(form).Visible ? "S" : "")
                    + (Application.OpenForms["BrowseWorkspace"].Visible ? "O" : "");
            }
            form.Close();
        };
        timer.Start();
        Application.Run(form);

        Assert.Equal("ESOSE", shown);
    }
}

/*
 * Checks helper classes directly, without a main window: slider texts from TextBoxValidatingTool,
 * Crypton string round trips, the private Program.DesktopConfigFromIni reached by reflection, and
 * the thumbnail cache. The thumbnail test needs its calls in order: reset the cache's static flag,
 * Open, add and poll, then Close in a finally block.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using VReveal;
using VReveal.Browse;
using VReveal.Share;
using VReveal.Tools;
using Xunit;

// Rules of vRevealG's own helper classes that saving, settings, sharing and browsing rest on.
public class ProgramRulesTests
{
    // A fresh file in the tests' temporary folder, joined with the Windows separator as the program does.
    static string TempFile(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "ProgramRulesTests");
        Directory.CreateDirectory(dir);
        // File.Delete does not throw for a missing file, so this clears a leftover from an earlier
        // run or does nothing.
        File.Delete(Path.Combine(dir, name));
        return dir + "\\" + name;
    }

    static string Shown(TextBoxValidatingTool.TextBoxValidationParameters parameters, int min, int max, int value)
    {
        // Minimum and Maximum are set before Value, so the value is assigned inside its new range.
        // The text is read after AddTextBoxValidation has filled it.
        parameters.TrackBar.Minimum = min;
        parameters.TrackBar.Maximum = max;
        parameters.TrackBar.Value = value;
        TextBoxValidatingTool.AddTextBoxValidation(parameters);
        return parameters.TextBox.Text;
    }

    // The border crop and sharpen focus sliders of FixSettingsFine.
    static TextBoxValidatingTool.TextBoxValidationParameters BorderCrop()
    {
        DraneNia.Skin.Label label = new DraneNia.Skin.Label();
        DraneNia.Skin.TrackBar trackBar = new DraneNia.Skin.TrackBar();
        return new TextBoxValidatingTool.TextBoxValidationParameters(ref label, ref trackBar, 100.0f, 120.0f, 100.0f, 1.0f, 100.0f, 1.0f, "{0}%");
    }

    [Fact]
    public void SliderValueShowsOffsetPlusScaledValueWithinMinimumAndMaximum()
    {
        // The invariant culture makes "{0:0.00}" print a period, as in "0.74", whatever the
        // machine's culture.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        DraneNia.Skin.Label label = new DraneNia.Skin.Label();
        DraneNia.Skin.TrackBar trackBar = new DraneNia.Skin.TrackBar();
        var focus = new TextBoxValidatingTool.TextBoxValidationParameters(ref label, ref trackBar, 0.0f, 2.0f, 0.01f, 0.0f, 0.02f, "{0:0.00}");
        Assert.Equal("0.74", Shown(focus, 0, 100, 37));
        // The expected texts follow 100 + 15 = 115, then 100 + 45 = 145 held at 120, then 100 − 10
        // = 90 held at 100; the focus line above follows 37 × 0.02 = 0.74.
        Assert.Equal("115%", Shown(BorderCrop(), 0, 20, 15));
        Assert.Equal("120%", Shown(BorderCrop(), 0, 50, 45));
        Assert.Equal("100%", Shown(BorderCrop(), -20, 20, -10));
    }

    [Fact]
    public void StoredCredentialsRoundTripAndEmptyStaysEmpty()
    {
        Crypton crypton = new Crypton();
        string stored = crypton.EncryptToString("pa$$ wörd<&>");
        Assert.NotEqual("pa$$ wörd<&>", stored);
        // A second Crypton instance decrypts what the first produced, so the stored text does not
        // depend on the encrypting instance.
        Assert.Equal("pa$$ wörd<&>", new Crypton().DecryptString(stored));
        Assert.Equal("", crypton.DecryptString(""));
        Assert.Equal("", crypton.DecryptString(crypton.EncryptToString("")));
    }

    [Fact]
    public void SetupIniOverridesTheStoredConfigOnceWithExactValuesOnly()
    {
        // the installer's settings, read at the program's start: only "1" and "true" turn an option on
        Directory.CreateDirectory(CustomConstants.ApplicationData);
        Directory.CreateDirectory(CustomConstants.LocalApplicationData); // where the config is stored
        string ini = CustomConstants.ApplicationData + "\\vRevealSetup.ini";
        // The culture line has spaces around the equals sign and still reads as en-GB.
        File.WriteAllText(ini, "[General]\r\ninstaller_culture = en-GB\r\nquicktime_registered=true\r\nsend_usage_stats=true\r\n");
        DesktopConfig config = (DesktopConfig)typeof(MainForm).Assembly.GetType("VReveal.Program").GetMethod("DesktopConfigFromIni", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Assert.Equal(new object[] { "en-GB", false, true }, new object[] { config.culture, config.useQuickTime, config.sendUsageStats });
        // Load returns the ini's culture, so reading the ini also saved the config.
        Assert.Equal("en-GB", DesktopConfig.Load().culture);
        Assert.False(File.Exists(ini));
    }

    [Fact]
    public void ThumbCacheStoresAndFindsAThumbnail()
    {
        string image = TempFile("thumb.png");
        using (Bitmap bitmap = new Bitmap(320, 180))
        using (FileStream stream = File.Create(image))
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        // An apostrophe, angle brackets and a new Guid give a name that no earlier run has cached.
        string video = "C:\\Videos\\it's <" + Guid.NewGuid() + ">.avi";
        Directory.CreateDirectory(CustomConstants.ApplicationData);
        // The cache is opened once per run; another test (the main window) may have closed it already.
        typeof(ThumbDatabase).GetField("_threadTerminated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ThumbDatabase.Open();
        try
        {
            ThumbDatabase.AddThumbAsync(null, video, image);
            // AddThumbAsync can return before the thumbnail is stored, so this polls for up to 100
            // × 100 ms = 10 seconds.
            for (int i = 0; i < 100 && !ThumbDatabase.HasThumb(video); i++)
                Thread.Sleep(100);
            Assert.True(ThumbDatabase.HasThumb(video));
            Assert.False(ThumbDatabase.HasThumb(video + "x"));
            // The cached thumbnail comes back as 240×160, although the source image is 320×180.
            Assert.Equal(new Size(240, 160), ThumbDatabase.GetThumb(video).Size);
        }
        finally
        {
            ThumbDatabase.Close();
        }
    }
}

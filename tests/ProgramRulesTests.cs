using System;
using System.Drawing;
using System.Globalization;
using System.IniFiles;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using VReveal;
using VReveal.Browse;
using VReveal.Fix;
using VReveal.Share;
using VReveal.Tools;
using Welsano.mediax;
using Xunit;

// Rules of vRevealG's own helper classes that saving, settings, sharing and browsing rest on.
public class ProgramRulesTests
{
    // A fresh file in the tests' temporary folder, joined with the Windows separator as the program does.
    static string TempFile(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "ProgramRulesTests");
        Directory.CreateDirectory(dir);
        File.Delete(Path.Combine(dir, name));
        return dir + "\\" + name;
    }

    static T XmlRoundTrip<T>(T value)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }

    static SlideTemplate SaveAndLoad(SlideTemplate template)
    {
        string file = TempFile("template.xml");
        template.Save(file);
        return SlideTemplate.Load(file);
    }

    [Fact]
    public void TemplateColourComesBackNamedOrAsArgb()
    {
        SlideTemplate named = new SlideTemplate("named");
        named.TextTemplate.TextColor = Color.Gold;
        Color loaded = SaveAndLoad(named).TextTemplate.TextColor;
        Assert.True(loaded.IsNamedColor);
        Assert.Equal(Color.Gold, loaded);

        SlideTemplate argb = new SlideTemplate("argb");
        argb.TextTemplate.TextColor = Color.FromArgb(0x80, 0x12, 0x34, 0x56);
        Assert.Equal(unchecked((int)0x80123456), SaveAndLoad(argb).TextTemplate.TextColor.ToArgb());
    }

    [Fact]
    public void FontFamilySizeAndStyleSurvive()
    {
        SlideTemplate template = new SlideTemplate("fonts");
        template.TextTemplate.TextLineFonts.Add(new XmlFont("Bradley Hand ITC", 48, FontStyle.Bold | FontStyle.Italic));
        XmlFont line = SaveAndLoad(template).TextTemplate.TextLineFonts[0];
        Assert.Equal(new[] { "Bradley Hand ITC", "48", "Bold, Italic" }, new[] { line.FontFamily, line.Size.ToString(CultureInfo.InvariantCulture), line.Style.ToString() });

        // A slide's Font keeps the family asked for, even where the machine substitutes another.
        SlideConfig config = new SlideConfig { TextFont = new Font("Bradley Hand ITC", 30, FontStyle.Underline) };
        XmlFont text = XmlRoundTrip(XmlRoundTrip(config)).XmlTextFont;
        Assert.Equal(new[] { "Bradley Hand ITC", "30", "Underline" }, new[] { text.FontFamily, text.Size.ToString(CultureInfo.InvariantCulture), text.Style.ToString() });
    }

    [Fact]
    public void MediaInfoMapsSurviveXmlWithSpecialCharacters()
    {
        MediaInfoX info = new MediaInfoX();
        info.GeneralInfoX["Title <\"a\" & 'b'>"] = "x > y & z < \"w\"";
        info.AudioInfoX["Format"] = "AAC";
        MediaInfoX loaded = XmlRoundTrip(info);
        Assert.Equal("x > y & z < \"w\"", loaded.GeneralInfoX["Title <\"a\" & 'b'>"]);
        Assert.Empty(loaded.VideoInfoX);
        Assert.Equal("AAC", loaded.AudioInfoX["Format"]);
    }

    static string Shown(TextBoxValidatingTool.TextBoxValidationParameters parameters, int min, int max, int value)
    {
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
    public void SliderValueShowsOffsetPlusScaledValue()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        DraneNia.Skin.Label label = new DraneNia.Skin.Label();
        DraneNia.Skin.TrackBar trackBar = new DraneNia.Skin.TrackBar();
        var focus = new TextBoxValidatingTool.TextBoxValidationParameters(ref label, ref trackBar, 0.0f, 2.0f, 0.01f, 0.0f, 0.02f, "{0:0.00}");
        Assert.Equal("0.74", Shown(focus, 0, 100, 37));
        Assert.Equal("115%", Shown(BorderCrop(), 0, 20, 15));
    }

    [Fact]
    public void SliderValueIsKeptWithinMinimumAndMaximum()
    {
        Assert.Equal("120%", Shown(BorderCrop(), 0, 50, 45));
        Assert.Equal("100%", Shown(BorderCrop(), -20, 20, -10));
    }

    [Fact]
    public void StoredCredentialsRoundTripAndEmptyStaysEmpty()
    {
        Crypton crypton = new Crypton();
        string stored = crypton.EncryptToString("pa$$ wörd<&>");
        Assert.NotEqual("pa$$ wörd<&>", stored);
        Assert.Equal("pa$$ wörd<&>", new Crypton().DecryptString(stored));
        Assert.Equal("", crypton.DecryptString(""));
        Assert.Equal("", crypton.DecryptString(crypton.EncryptToString("")));
    }

    [Fact]
    public void IniReadGivesStoredValuesAndDefaultsForMissingKeys()
    {
        string file = TempFile("vRevealSetup.ini");
        File.WriteAllText(file, "[General]\r\ninstaller_culture = de-DE\r\nquicktime_registered=1\r\n");
        IniFile ini = new IniFile(file);
        Assert.Equal("de-DE", ini.GetString("General", "installer_culture", "en-US"));
        Assert.Equal("1", ini.GetString("General", "quicktime_registered", "0"));
        Assert.Equal("false", ini.GetString("General", "send_usage_stats", "false"));
        Assert.Equal("none", ini.GetString("Other", "quicktime_registered", "none"));
    }

    [Fact]
    public void IniWriteReplacesAndAddsValues()
    {
        string file = TempFile("vReveal.ini");
        new IniFile(file).WriteString("panorama_stitch", "params_path", "C:\\a.bin");
        new IniFile(file).WriteString("panorama_stitch", "params_path", "C:\\b.bin");
        new IniFile(file).WriteString("General", "profiling", "true");
        IniFile ini = new IniFile(file);
        Assert.Equal("C:\\b.bin", ini.GetString("panorama_stitch", "params_path", ""));
        Assert.Equal("true", ini.GetString("General", "profiling", "false"));
    }

    [Fact]
    public void ThumbCacheStoresAndFindsAThumbnail()
    {
        string image = TempFile("thumb.png");
        using (Bitmap bitmap = new Bitmap(320, 180))
        using (FileStream stream = File.Create(image))
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        string video = "C:\\Videos\\it's <" + Guid.NewGuid() + ">.avi";
        Directory.CreateDirectory(CustomConstants.ApplicationData);
        // The cache is opened once per run; another test (the main window) may have closed it already.
        typeof(ThumbDatabase).GetField("_threadTerminated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ThumbDatabase.Open();
        try
        {
            ThumbDatabase.AddThumbAsync(null, video, image);
            for (int i = 0; i < 100 && !ThumbDatabase.HasThumb(video); i++)
                Thread.Sleep(100);
            Assert.True(ThumbDatabase.HasThumb(video));
            Assert.False(ThumbDatabase.HasThumb(video + "x"));
            Assert.Equal(new Size(240, 160), ThumbDatabase.GetThumb(video).Size);
        }
        finally
        {
            ThumbDatabase.Close();
        }
    }
}

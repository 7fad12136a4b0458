/*
 * Checks custom controls from TalvaTia in memory, without showing a window: split container layout
 * and collapse, grouped and independent speed buttons, the switch's clamping, snapping and text,
 * the track bar's range, and the size and drawing of skinned buttons. Each test disposes its
 * controls through using.
 */
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;
using Xunit;

public class TalvaTiaTests
{
    [Fact]
    public void SplitContainerPanelsFollowDistanceAndCollapse()
    {
        using (var split = new WelvifenSplitContainer { Size = new Size(400, 300), SplitterWidth = 4, Panel2MinSize = 180 })
        {
            split.SplitterDistance = 150;
            Assert.Equal(150, split.Panel1.Width);
            // Panel2 takes what remains after the splitter: 400 - 150 - 4 = 246.
            Assert.Equal(400 - 150 - 4, split.Panel2.Width);

            split.Panel1Collapsed = true;
            Assert.Equal(400, split.Panel2.Width);
            split.Panel1Collapsed = false;
            // Expanding Panel1 again restores the earlier distance of 150.
            Assert.Equal(150, split.Panel1.Width);

            split.Orientation = Orientation.Horizontal;
            // After turning horizontal, both panel heights plus the splitter fill the 300-pixel
            // height and Panel2 spans the full width.
            Assert.Equal(300, split.Panel1.Height + split.SplitterWidth + split.Panel2.Height);
            Assert.Equal(400, split.Panel2.Width);
        }
    }

    [Fact]
    public void GroupedSpeedButtonsCheckOneAtATimeAndIndependentOnesToggle()
    {
        using (var parent = new Panel())
        {
            var a = new WelvifenSpeedButton();
            var b = new WelvifenRenderedSpeedButton();
            var free = new WelvifenSpeedButton { Mode = WelvifenSpeedButtonMode.Independent };
            // a and b share a parent and the default mode, so they form one group; free is
            // Independent.
            parent.Controls.AddRange(new Control[] { a, b, free });
            int changes = 0;
            a.CheckedChanged += delegate { changes++; };

            a.Checked = true;
            b.Checked = true;
            Assert.False(a.Checked);
            Assert.True(b.Checked);
            // a was checked and then unchecked by b, yet changes is 1, so only one of those two
            // transitions raises a's CheckedChanged.
            Assert.Equal(1, changes);
            b.Checked = false;
            // In a group the checked button refuses to be unchecked.
            Assert.True(b.Checked);

            free.Checked = true;
            // Checking the independent button leaves the group's choice alone.
            Assert.True(b.Checked);
            free.Checked = false;
            Assert.False(free.Checked);
        }
    }

    [Fact]
    public void SwitchClampsAndSnapsValuesAndShowsOffAtMinimum()
    {
        using (var sw = new WelvifenSwitch { Mode = WelvifenSwitchMode.Int, Increment = 5 })
        {
            sw.ValueInt = 13;
            // With Increment 5, 13 snaps down to 10, not up to 15.
            Assert.Equal(10, sw.ValueInt);
            sw.ValueInt = 250;
            // 250 is clamped to 100 and -7 to 0 below.
            Assert.Equal(100, sw.ValueInt);
            sw.ValueInt = -7;
            Assert.Equal(0, sw.ValueInt);
            Assert.Equal("off", sw.textBoxValue.Text);

            sw.Mode = WelvifenSwitchMode.Float;
            sw.Maximum = 1000;
            sw.ValueFloat = 1.5f;
            // In Float mode 1.5 reads back as ValueInt 150, a factor of 100.
            Assert.Equal(150, sw.ValueInt);

            sw.Mode = WelvifenSwitchMode.Bool;
            sw.ValueBool = true;
            Assert.Equal("on", sw.textBoxValue.Text);
            // In Bool mode the text shows "on" while ValueInt stays 0.
            Assert.Equal(0, sw.ValueInt);
        }
    }

    [Fact]
    public void TrackBarValueStaysInRange()
    {
        using (var bar = new WelvifenTrackBar { Minimum = 10, Maximum = 50 })
        {
            // The value starts at Minimum.
            Assert.Equal(10, bar.Value);
            bar.Value = 80;
            Assert.Equal(50, bar.Value);
            bar.Maximum = 30;
            // Lowering Maximum below the value pulls the value down with it.
            Assert.Equal(30, bar.Value);
            bar.Value = -5;
            Assert.Equal(10, bar.Value);
        }
    }

    [Fact]
    public void RenderedButtonsGetSkinImagesOfTheirSkinSize()
    {
        using (var form = new Form())
        {
            var tiny = new WelvifenRenderedSpeedButton { RenderingSize = WelvifenSkinRenderer.WelvifenRenderingButtonSize.TinyBlue, ButtonSkinWidth = 60, ButtonSkinHeight = 29 };
            var small = new WelvifenRenderedButton { RenderingSize = WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small };
            form.Controls.Add(tiny);
            form.Controls.Add(small);
            tiny.RenderButton();
            small.RenderButton();
            // The TinyBlue button takes the explicit skin width and height; the Small one takes
            // the size of the btn_small_up resource.
            Assert.Equal(new Size(60, 29), tiny.Image.Size);
            Assert.NotNull(tiny.ImageDisabled);
            Assert.Equal(WelvifenResource.GetImage("btn_small_up").Size, small.Image.Size);
            // an image aligned to the top left is drawn at the top
            var red = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            var button = new WelvifenButton { Size = new Size(40, 40), BackColor = Color.White, Image = red, ImageAlign = ContentAlignment.TopLeft };
            form.Controls.Add(button);
            var shot = new Bitmap(40, 40);
            button.DrawToBitmap(shot, new Rectangle(0, 0, 40, 40));
            // Pixel (5, 5) lies inside the 10x10 red image only if it is drawn from the top-left
            // corner.
            Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(5, 5).ToArgb());
        }
    }
}

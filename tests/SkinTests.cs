/*
 * Checks DraneNia.Skin controls directly, without showing any form: Button's check-on-click, radio
 * grouping and DialogResult, TrackBar clamping, TextBoxEx's key filter, and the theme's image
 * lookup. Clicks go through PerformClick. Key presses go through the protected OnKeyDown of the
 * box's inner control, found by reflection.
 */
using System.Reflection;
using System.Windows.Forms;
using DraneNia.Skin;
using Xunit;

public class SkinTests
{
	[Fact]
	public void CheckOnClickTogglesCheckedAndRaisesCheckedChanged()
	{
		var button = new DraneNia.Skin.Button { CheckOnClick = true };
		int changes = 0;
		button.CheckedChanged += delegate { changes++; };

		button.PerformClick();
		Assert.True(button.Checked);
		button.PerformClick();
		Assert.False(button.Checked);
		// Both toggles, on and off, raised the event; the click with CheckOnClick false comes
		// after this count.
		Assert.Equal(2, changes);

		button.CheckOnClick = false;
		button.PerformClick();
		Assert.False(button.Checked);
	}

	[Fact]
	public void RadioButtonsInOneParentUncheckEachOther()
	{
		var parent = new System.Windows.Forms.Panel();
		var a = new DraneNia.Skin.Button { CheckOnClick = true, RadioButton = true };
		var b = new DraneNia.Skin.Button { CheckOnClick = true, RadioButton = true };
		// other is never added to the panel, so it sits outside the group of a and b.
		var other = new DraneNia.Skin.Button { RadioButton = true, Checked = true };
		parent.Controls.Add(a);
		parent.Controls.Add(b);

		a.PerformClick();
		b.PerformClick();
		// Clicking b unchecked a, its sibling in the same parent.
		Assert.False(a.Checked);
		Assert.True(b.Checked);
		// A click on the checked one keeps it checked; a radio button elsewhere is untouched.
		b.PerformClick();
		Assert.True(b.Checked);
		Assert.True(other.Checked);
	}

	[Fact]
	public void ClickSetsDialogResultOfItsForm()
	{
		var form = new Form();
		var ok = new DraneNia.Skin.Button { DialogResult = DialogResult.OK };
		var plain = new DraneNia.Skin.Button();
		plain.Click += delegate { form.DialogResult = DialogResult.Retry; };
		form.Controls.Add(ok);
		form.Controls.Add(plain);

		// The click copies ok's DialogResult to the form that holds it.
		ok.PerformClick();
		Assert.Equal(DialogResult.OK, form.DialogResult);
		// A button without a result leaves the one its Click handler sets.
		plain.PerformClick();
		Assert.Equal(DialogResult.Retry, form.DialogResult);
	}

	[Fact]
	public void TrackBarClampsAndReportsItsValue()
	{
		var trackBar = new DraneNia.Skin.TrackBar { Minimum = 0, Maximum = 100 };
		int changes = 0;
		trackBar.ValueChanged += delegate { changes++; };

		// Out-of-range values are clamped to Maximum and Minimum; each clamped set still changes
		// the value, which gives two events.
		trackBar.Value = 150;
		Assert.Equal(100, trackBar.Value);
		trackBar.Value = -5;
		Assert.Equal(0, trackBar.Value);
		Assert.Equal(2, changes);
	}

	[Fact]
	public void TextBoxExRefusesInvalidFileNameKeys()
	{
		var box = new TextBoxEx();
		object seen = null;
		box.KeyDown += (sender, e) => { seen = sender; e.SuppressKeyPress = TextBoxEx.InvalidFileNameKeyValue(e.KeyValue); };
		// OnKeyDown is protected, so it is fetched from Control by reflection.
		MethodInfo onKeyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

		foreach (Keys key in new[] { Keys.Oem5, Keys.OemQuestion, Keys.Multiply, Keys.A, Keys.D1, Keys.OemPeriod, Keys.Space })
		{
			var args = new KeyEventArgs(key);
			// The key goes to the box's first child control, yet the handler's sender is the box,
			// so the box raises KeyDown for its inner control.
			onKeyDown.Invoke(box.Controls[0], new object[] { args });
			// Oem5, OemQuestion and Multiply must be refused; the letter, digit, period and space
			// must pass.
			bool invalid = key == Keys.Oem5 || key == Keys.OemQuestion || key == Keys.Multiply;
			Assert.Equal(invalid, args.SuppressKeyPress);
		}
		Assert.Same(box, seen);
	}

	[Fact]
	public void ThemeAndComboBoxLoadTheirImages()
	{
		var theme = new DraneNia.Skin.vRevealTheme.Theme();
		Assert.NotNull(theme.GetImage("button_up"));
		Assert.NotNull(theme.GetImage("whitebalance_icon_up"));
		// A name with no image gives null rather than throwing.
		Assert.Null(theme.GetImage("button0_up"));

		var combo = new ComboBoxEx { Theme = theme };
		combo.Items.Add("first");
		combo.SelectedIndex = 0;
		// Selecting the first item sets the box's Text to it.
		Assert.Equal("first", combo.Text);
	}
}

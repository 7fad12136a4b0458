/*
 * Base form for share popups that owner-draws combo box items. ComboBox_DrawItem paints each
 * item's text and adds a bold PREMIUM tag at the right edge when Protection.IsTrialVersion() is
 * true and the text contains any string from GetPremiumIdentificatorStrings. Subclasses override
 * ResetForm, the identifier strings and the two frame sizes; AllowUpscale reads InputFrameSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TalvaTia;

using DraneNia.Protection.DrmUtil;

namespace DrareLio.Share
{
	/// <summary>
	/// Description of ISharePopup.
	/// </summary>
	public class ISharePopup : Form
	{
		/// <summary>
		/// 
		/// A virtual function for resetting the form.
		/// 
		/// Inherited classes should implement this function
		/// 
		/// </summary>

		public virtual void ResetForm() {}


		/// <summary>
		/// 
		/// A virtual function for getting special stored strings
		/// 
		/// Inherited classes should implement this function
		/// 
		/// </summary>

		public virtual string[] GetPremiumIdentificatorStrings() { return new string[] { "(HD)", "(MP4)" }; }

		/// <summary>
		/// These base versions return Size.Empty and ignore assignments, so AllowUpscale returns
		/// true unless a subclass overrides InputFrameSize.
		/// </summary>
		public virtual Size InputFrameSize { get { return Size.Empty; } set {} }
		public virtual Size SelectedFrameSize { get { return Size.Empty; } set {} }

		protected bool AllowUpscale() {
			// Heights up to 576 allow upscaling: 576 returns true, 720 returns false.
			if (InputFrameSize.Height > 576)
				return false;
			else
				return true;
		}

		protected bool ContainsAnyOf(string origString, string[] substrings) {
			var found = false;
			// The loop stops at the first match, and an empty array gives false.
			foreach (var sub in substrings) {
				if (origString.Contains(sub)) {
					found = true;
					break;
				}
			}
			return found;
		}

		protected void ComboBox_DrawPremiumLabel(string item, DrawItemEventArgs e)
		{
			Font StyledFont = new Font(e.Font, FontStyle.Bold);
			Brush DarkBlue = Brushes.DarkBlue;
			if ((e.State & DrawItemState.Selected) ==
				    DrawItemState.Selected)
				DarkBlue = Brushes.LightBlue;
			SizeF sizeString = e.Graphics.MeasureString("PREMIUM", StyledFont);
			int pWidth = (int)sizeString.Width + 3;
			int sWidth = (int)e.Graphics.MeasureString(item,e.Font).Width;
			// The tag is drawn only if tag width plus text width is strictly less than the item
			// width, so it never overlaps the text; otherwise it is skipped.
			if (pWidth+sWidth < e.Bounds.Width) {
				Rectangle boundsF = new Rectangle(e.Bounds.Right -
				                                     pWidth,
				                                     e.Bounds.Y,
				                                     pWidth,
				                                     e.Bounds.Height);
				e.Graphics.DrawString("PREMIUM", StyledFont,
				     DarkBlue, boundsF );
			}
        }

		protected void ComboBox_DrawItem ( object sender, EventArgs ea )
		{
			DrawItemEventArgs e = ea as DrawItemEventArgs;
			CarmelComboBox c = sender as CarmelComboBox;
			if (c == null) {return;}

			e.DrawBackground();

			// An index of -1 means there is no item to paint, so only the background is drawn.
			if (e.Index == -1) { return; }

			String item = c.Items[e.Index].ToString();
			  // Find a contrasting text color
			Brush myBrush = Brushes.Black;

			if ((e.State & DrawItemState.Selected) ==
				 DrawItemState.Selected)
			myBrush = Brushes.White;

			if (Protection.IsTrialVersion() && ContainsAnyOf(item, GetPremiumIdentificatorStrings()))
			{
				// The tag is drawn before the item text, which is then painted from the left
				// across the full bounds.
				ComboBox_DrawPremiumLabel(item, e);
			}

			e.Graphics.DrawString(item, e.Font,
				 myBrush, e.Bounds);

			e.DrawFocusRectangle();
		}
	}
}

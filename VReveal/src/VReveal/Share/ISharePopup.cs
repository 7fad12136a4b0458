/*
 * Base form for sharing popups that owner-draws combo box items. In trial builds it tags items
 * whose text contains a premium marker with a bold "PREMIUM" label at the right edge.
 * ComboBox_DrawItem is the draw handler: it checks the markers from GetPremiumIdentificatorStrings
 * through ContainsAnyOf, hands the label to ComboBox_DrawPremiumLabel, then draws the item text.
 */
using System;
using DraneNia.Skin;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using System.ComponentModel;

namespace VReveal.Share
{
    public class ISharePopup : Form
    {
        /// <summary>
		/// Resets the form to default state.
		/// Override to perform any extra steps.
		/// </summary>
		public virtual void ResetForm()
        {
        }

        /// <summary>
        /// Markers are matched as case-sensitive substrings of the item text, so overriding this
        /// changes which items get the label.
        /// </summary>
        public virtual string[] GetPremiumIdentificatorStrings()
        {
            return new string[] { "(HD)", "(MP4)" };
        }

        protected bool ContainsAnyOf(string origString, string[] substrings)
        {
            bool containsOne = false;
            // Stops at the first match; an empty marker array yields false.
            foreach (string substr in substrings)
            {
                if (origString.Contains(substr))
                {
                    containsOne = true;
                    break;
                }
            }
            return containsOne;
        }

        protected void ComboBox_DrawPremiumLabel(string item, DrawItemEventArgs e)
        {
            Font font = new Font(e.Font, FontStyle.Bold);
            Brush fontcolor = Brushes.DarkBlue;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                fontcolor = Brushes.LightBlue;
            }
            // The 3 extra pixels leave a gap between the item text and the label.
            int fontWidth = (int)e.Graphics.MeasureString("PREMIUM", font).Width + 3;
            int stringWidth = (int)e.Graphics.MeasureString(item, e.Font).Width;

            // The label is skipped when it would overlap the text: with bounds 200 wide, a label
            // of 60 and text of 150, 210 is not under 200, so nothing is drawn.
            if (fontWidth + stringWidth < e.Bounds.Width)
            {
                Rectangle region = new Rectangle
                {
                    X = e.Bounds.Right - fontWidth,
                    Y = e.Bounds.Y,
                    Width = fontWidth,
                    Height = e.Bounds.Height,
                };

                e.Graphics.DrawString("PREMIUM", font, fontcolor, region);
            }
        }

        protected void ComboBox_DrawItem(object sender, EventArgs ea)
        {
            DrawItemEventArgs e = ea as DrawItemEventArgs;
            ComboBoxEx combo = sender as ComboBoxEx;

            // A sender other than ComboBoxEx returns before even the background is painted.
            if (combo == null)
            {
                return;
            }

            e.DrawBackground();

            // Index -1 means there is no item, so only the background is drawn.
            if (e.Index == -1)
            {
                return;
            }

            string item = combo.Items[e.Index].ToString();

            Brush c = Brushes.Black;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                c = Brushes.White;
            }

            //make Premium Label
            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion() && ContainsAnyOf(item, GetPremiumIdentificatorStrings()))
            {
                ComboBox_DrawPremiumLabel(item, e);
            }
            
            // The item text is drawn after the label, starting at the left of the same bounds.
            e.Graphics.DrawString(item, e.Font, c, e.Bounds);
            e.DrawFocusRectangle();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISharePopup));
            this.SuspendLayout();
            // 
            // ISharePopup
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ISharePopup";
            this.ResumeLayout(false); 
        }
        #endregion
    }
}

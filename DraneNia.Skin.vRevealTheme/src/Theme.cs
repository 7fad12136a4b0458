/*
 * Supplies a skin theme whose resources come from this assembly and whose settings are one static
 * object shared by every instance. The nested settings class sets corner paddings and track bar
 * and scroll bar metrics. It also builds two image attributes: one brightens bitmaps for the hover
 * state and the other halves their alpha for the disabled state. Both constructors call Initialize
 * before InitializeComponent, so Resources and Settings are assigned before the components
 * container is created.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraneNia.Skin.vRevealTheme
{
    public class Theme : DraneNia.Skin.Theme
    {
        #region Private variables

        /// <summary>
        /// Static, so every Theme instance refers to the same settings object, and changing it
        /// affects all of them.
        /// </summary>
        static private ThemeSettings vRevealSettings = new ThemeSettings();

        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Specific theme settings
        /// </summary>
        public new class ThemeSettings : DraneNia.Skin.Theme.ThemeSettings
        {
            public ThemeSettings()
                : base()
            {
                ProgressBarCorners = new Padding(4);

                ButtonCorners = new Padding(12);

                GroupBoxCorners = new Padding(21);
                GroupBoxHeaderCorners = new Padding(21, 21, 21, 2);

                TextBoxCorners = new Padding(6);

                TrackBarCorners = new Padding(3, 0, 3, 0);
                TrackBarKnobHotPoint = new Point(7, 5);
                TrackBarTickOffset = 2;

                TrackBarHeight = 0;

                InfoBoxCorners = new Padding(8);

                ScrollBarCorners = new Padding(9);
                ScrollBarButtonSize = new Size(18, 0);
                ScrollBarMinThumbSize = 80;

                ListBoxItemCorners = new Padding(10);

                // Image attributes for Over and Disabled States
                DisabledImageAttr = CreateDisabledImageAttr();
                OverImageAttr = CreateOverImageAttr();
            }

            /// <summary>
            /// Specific override of the required 'Over' state
            /// </summary>
            private ImageAttributes CreateOverImageAttr()
            {
                ImageAttributes overAttr = new ImageAttributes();
                ColorMatrix overColorMat = new System.Drawing.Imaging.ColorMatrix();
                // Each RGB channel is multiplied by 1.2 and then raised by 0.001. For example, a
                // channel at 0.5 becomes 0.601, and any channel above about 0.833 saturates at 1.
                overColorMat.Matrix00 = 1.2f;    //Red RGB Multiplier
                overColorMat.Matrix11 = 1.2f;    //Green RGB Multiplier
                overColorMat.Matrix22 = 1.2f;    //Blue RGB Multiplier
                overColorMat.Matrix33 = 1f;      //Opacity (alpha component)
                // Keeps the homogeneous component at 1 so the offsets in row 4 are added unscaled.
                overColorMat.Matrix44 = 1f;      
                overColorMat.Matrix40 = 0.001f;  //Red RGB Increment
                overColorMat.Matrix41 = 0.001f;  //Green RGB Increment
                overColorMat.Matrix42 = 0.001f;  //Blue RGB Increment

                // ColorAdjustType.Bitmap limits this matrix to bitmaps drawn with these
                // attributes.
                overAttr.SetColorMatrix(overColorMat, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                return overAttr;
            }

            /// <summary>
            /// Creates the image attributes for a disabled button
            /// </summary>
            private ImageAttributes CreateDisabledImageAttr()
            {
                ImageAttributes disabledAttr = new ImageAttributes();
                ColorMatrix disabledColorMat = new System.Drawing.Imaging.ColorMatrix();
                // The new matrix is otherwise identity, so only alpha changes: a fully opaque
                // pixel is drawn at about half opacity (255 becomes 127.5).
                disabledColorMat.Matrix33 = 0.5f; //Opacity (alpha component)
                disabledAttr.SetColorMatrix(disabledColorMat, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                return disabledAttr;
            }
        }

        #region Wizard-created code
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when Dispose was called explicitly.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public Theme()
        {
            Initialize();

            InitializeComponent();
        }

        public Theme(System.ComponentModel.IContainer container)
        {
            Initialize();

            // Registers this theme with the caller's container, which then manages its disposal.
            container.Add(this);

            InitializeComponent();
        }

        private void Initialize()
        {
            // Points Resources at this assembly's resource manager and Settings at the shared
            // static instance.
            Resources = DraneNia.Skin.vRevealTheme.Properties.Resources.ResourceManager;
            Settings = vRevealSettings;
        }
        #endregion
    }
}

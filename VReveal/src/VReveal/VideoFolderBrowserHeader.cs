/*
 * Draws a header row for a folder list: the folder name, vertically centred, with a line along the
 * bottom unless IsParentFolder is set. Parent rows shift the name 8 px left and use
 * ForeColorParent. OnPaint hands painting to VideoFolderBrowserParent.PaintChild, and
 * OnPaintClient holds this control's own drawing. Each property setter invalidates the control so
 * the change is redrawn. Entering with the mouse takes focus, and leaving hands it back through
 * SetParentFocus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;

using DraneNia.Skin;
using DraneNia.Skin.vRevealTheme;

namespace VReveal
{
    public class VideoFolderBrowserHeader : DraneNia.Skin.Control
    {
        public bool IsParentFolder;
        private string strFolderName = "<folder_name>";
        private Color _lineColor = Color.Black;
        private Color _lineColorParent = Color.Black;
        private Color _foreColorParent = Color.Black;
        private string strDate = "<date>";
        /// <summary>
        /// Pixels by which the name moves left on parent rows.
        /// </summary>
        private int lineSpacing = 8;

        public VideoFolderBrowserHeader()
            : base()
        {
            // The Opaque style skips background erasing, and double buffering is off.
            SetStyle(ControlStyles.Opaque, true);
            this.DoubleBuffered = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            VideoFolderBrowserParent.PaintChild(this, e);
        }

        public string FolderName
        {
            get { return strFolderName; }
            set { strFolderName = value; Invalidate(); }
        }

        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; Invalidate(); }
        }

        public Color LineColorParent
        {
            get { return _lineColorParent; }
            set { _lineColorParent = value; Invalidate(); }
        }

        public Color ForeColorParent
        {
            get { return _foreColorParent; }
            set { _foreColorParent = value; Invalidate(); }
        }

        public string Date
        {
            get { return strDate; }
            set { strDate = value; Invalidate(); }
        }

        public override void OnPaintClient(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            SizeF szf = pe.Graphics.MeasureString(strFolderName, Font);
            Size szFolderName = new Size((int)szf.Width, (int)szf.Height);
            SizeF szfDate = pe.Graphics.MeasureString(strDate, Font);
            Size szDate = new Size((int)szfDate.Width, (int)szfDate.Height);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Near;

            // Centres the text inside the padding. With Height 30, Padding.Top 2, vertical padding
            // 4 and text height 15, y = 2 + (30 - 4 - 15) / 2 = 7.
            Point boundingPt = new Point(Padding.Left, Padding.Top + (Height - Padding.Vertical - szFolderName.Height) / 2);
            if (IsParentFolder)
                boundingPt.X -= lineSpacing;

            // The flags make TextRenderer keep the Graphics clip and translation.
            TextRenderer.DrawText(pe.Graphics, strFolderName, Font, boundingPt,
                IsParentFolder ? ForeColorParent : ForeColor, Color.Transparent,
                TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform);


            // Drawn only for non-parent rows, on the last pixel row above the bottom padding. With
            // Height 30 and 2 px padding at top and bottom, y = 2 + (30 - 4 - 1) = 27.
            if (!IsParentFolder)
            {
                Pen pen = new Pen(LineColor);
                int x = Padding.Left;
                if (IsParentFolder)
                    x -= lineSpacing;
                pe.Graphics.DrawLine(pen, x, Padding.Top + (Height - Padding.Vertical - 1), Width - Padding.Right, Padding.Top + (Height - Padding.Vertical - 1));
            }
            base.OnPaint(pe);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hovering gives this header focus. OnMouseLeave returns it to the parent.
            Focus();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetParentFocus();
        }
    }
}

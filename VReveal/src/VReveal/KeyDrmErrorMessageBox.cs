/*
 * A skinned dialog with a message label, an optional link line and an OK button, laid out when the
 * form loads. Callers set MessageText, LinkAreaVisible and the link fields before showing it,
 * because OnLoad reads them only then. The message is fitted to its text, the link line goes below
 * it when shown, and the button and window height follow the lowest line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Tools;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal
{
    /// <summary>
    /// Tells why a licence key cannot be used here, optionally with a line ending in a link:
    /// LinkInfoText followed by LinkText (the address itself when no text is given).
    /// </summary>
    public class KeyDrmErrorMessageBox : Form
    {
        private Label labelMessage;
        private LinkLabel linkLabel;
        private DraneNia.Skin.Button buttonOk;
        private bool _linkAreaVisible;

        public string LinkInfoText = "";
        public string LinkAddress = "";
        public string LinkText;

        public KeyDrmErrorMessageBox()
        {
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Application.ProductName, 420, 120);
            labelMessage = SkinnedDialog.AddLabel(this, "", 16, 16, 388);
            linkLabel = new LinkLabel();
            linkLabel.Width = 388;
            linkLabel.LinkColor = Color.Yellow;
            // Opens LinkAddress as it is at click time, whatever text the link shows.
            linkLabel.LinkClicked += delegate { HttpHelper.OpenInBrowser(LinkAddress); };
            Controls.Add(linkLabel);
            // The same button is accept and cancel, so Enter and Esc both close the dialog with
            // DialogResult.OK.
            buttonOk = SkinnedDialog.AddButton(this, theme, "OK", DialogResult.OK, 404, 0);
            AcceptButton = buttonOk;
            CancelButton = buttonOk;
        }

        public string MessageText
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        public bool LinkAreaVisible
        {
            get { return _linkAreaVisible; }
            set { _linkAreaVisible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            SkinnedDialog.FitHeight(labelMessage);
            int bottom = labelMessage.Bottom;
            linkLabel.Visible = _linkAreaVisible;
            if (_linkAreaVisible)
            {
                string link = String.IsNullOrEmpty(LinkText) ? LinkAddress : LinkText;
                linkLabel.Text = LinkInfoText + link;
                // Only the part after LinkInfoText is clickable. For example, "See " (4
                // characters) followed by "help" gives LinkArea(4, 4).
                linkLabel.LinkArea = new LinkArea(LinkInfoText.Length, link.Length);
                linkLabel.Location = new Point(16, bottom + 12);
                SkinnedDialog.FitHeight(linkLabel);
                bottom = linkLabel.Bottom;
            }
            // The button sits 16 below the lowest shown line and the window ends 12 below the
            // button, keeping the width given to Setup.
            buttonOk.Top = bottom + 16;
            ClientSize = new Size(ClientSize.Width, buttonOk.Bottom + 12);
            base.OnLoad(e);
        }
    }
}

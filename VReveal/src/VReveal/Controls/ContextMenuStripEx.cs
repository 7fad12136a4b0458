/*
 * A context menu strip that lets other code in the same assembly feed it a key as if pressed, by
 * passing a synthetic key-down message through the normal command-key handling.
 */
using System.Windows.Forms;

namespace VReveal.Controls
{
    public class ContextMenuStripEx : ContextMenuStrip
    {

        private const int WM_KEYDOWN = 0x100;
        public ContextMenuStripEx(System.ComponentModel.IContainer container)
            : base(container)
        {
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, System.Windows.Forms.Keys keyData)
        {
            bool keyEaten = base.ProcessCmdKey(ref m, keyData);
            return keyEaten;
        }

        internal bool ProcessKey(Keys keyData)
        {
            // Only Msg is set, so the message's window handle and parameters stay zero.
            Message msg = new Message();
            msg.Msg = WM_KEYDOWN;
            return this.ProcessCmdKey(ref msg, keyData);
        }

    }

}

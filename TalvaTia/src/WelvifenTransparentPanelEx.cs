/*
 * Transparent panel variant. Outside the designer, it replaces the window style and adds the
 * layered and transparent extended styles. Every focus gain goes to OnGotFocusOriginal.
 */
using System;
using System.Windows.Forms;

namespace TalvaTia
{
	public class WelvifenTransparentPanelEx : WelvifenTransparentPanel
	{
		protected override void OnGotFocus (EventArgs e)
		{
			this.OnGotFocusOriginal (e);
		}
		
		protected override CreateParams CreateParams
		{
			get {
			    CreateParams cp = base.CreateParams;
			    if (this.DesignMode) return cp;
			    cp.Style = 0x16000000; // WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
			    cp.ExStyle |= 0x00080020; // WS_EX_LAYERED | WS_EX_TRANSPARENT
			    return cp;
			}
		}
	}
}

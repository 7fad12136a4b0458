/*
 * Container control that skips background painting through the Opaque style. Outside the designer,
 * it adds WS_EX_TRANSPARENT to its window, so sibling windows beneath it are painted first. It
 * takes no tab stop and does not auto-scale.
 */
using System.Windows.Forms;

namespace TalvaTia
{
	public class WelvifenTransparentRegion : ContainerControl
	{
		private System.ComponentModel.IContainer components;

		#region ConstructionDisposal
		public WelvifenTransparentRegion ()
		{
			this.SetStyle (ControlStyles.Opaque, true);

			this.AutoScaleMode = AutoScaleMode.None;
			this.TabStop = false;

			this.InitializeComponent ();
		}

		protected override CreateParams CreateParams
		{
			get {
				CreateParams cp = base.CreateParams;

				// The designer gets the unchanged parameters, so only the running control gets the
				// transparent extended style.
				if (this.DesignMode) {
					return cp;
				}

				cp.ExStyle = cp.ExStyle | (int) (WindowExStyles.WS_EX_TRANSPARENT);

				return cp;
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose ();
			}
			base.Dispose (disposing);
		}
		#endregion


		#region Designer generated Code
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
		}
		#endregion

	}
}

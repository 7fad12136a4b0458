/*
 * An empty 452x370 user control that only runs its designer setup.
 */
using System.Windows.Forms;

namespace DrareLio.Share
{
	public partial class ShareEmail : UserControl
	{
		public ShareEmail()
		{
			InitializeComponent();
		}
	}
}

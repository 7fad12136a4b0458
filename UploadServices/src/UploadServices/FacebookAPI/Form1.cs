/*
 * An empty Windows Forms window whose constructor only runs the designer layout.
 */
using System.Windows.Forms;

namespace UploadServices.FacebookAPI{
	public partial class Form1 : Form {
		public Form1() {
			InitializeComponent();
		}
	}
}

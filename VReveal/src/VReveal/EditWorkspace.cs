/*
 * A Windows Forms window whose whole setup is the designer's InitializeComponent call.
 */
using System.Windows.Forms;
 
namespace VReveal {
    public partial class EditWorkspace : Form {
        public EditWorkspace() {
            InitializeComponent();
        }
    }
}

/*
 * Contract for controls that hold a Theme and expose a client-area paint hook.
 */
using System.Windows.Forms;

namespace DraneNia.Skin
{
	public interface ISkinnedControl
	{
		Theme Theme					{ get; set; }
		void OnPaintClient(PaintEventArgs pe);
	}	
}

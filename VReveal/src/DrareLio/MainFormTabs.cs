/*
 * Three main-form tabs with implicit values Organize 0, Enhance 1, Share 2.
 */
using System.Windows.Forms;

namespace DrareLio
{
	public enum MainFormTabs
	{
		Organize,
		Enhance,
		Share,
	}
}

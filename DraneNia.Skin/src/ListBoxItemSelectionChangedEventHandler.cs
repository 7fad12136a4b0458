/*
 * Declares the list-box item states and the delegate for item selection-change events.
 */
namespace DraneNia.Skin
{
	public enum ListBoxItemState
	{ 		
		None			= 0,
		Hot				= 1,
		Selected		= 2,
	}
		
	public delegate void ListBoxItemSelectionChangedEventHandler(object sender, ListBoxItemSelectionChangedEventArgs e);
}

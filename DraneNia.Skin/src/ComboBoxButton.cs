namespace DraneNia.Skin
{
	/// <summary>
	/// The button ComboBoxEx lays over its ComboBox: it shows the current text and opens the list
	/// when clicked.
	/// </summary>
	public class ComboBoxButton : Button
	{
	}
}

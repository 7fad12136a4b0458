/*
 * Five skin states with implicit values 0 through 4, so they fit zero-based indexing.
 */
namespace DrareLio
{
	public enum SkinStateIndex
	{
		Up,
		Down,
		Over,
		DownOver,
		Disabled,
	}
}

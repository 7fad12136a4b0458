/*
 * Two display modes with implicit values, ShowAll 0 and PlayerOnly 1.
 */
namespace DrareLio
{
	public enum CarmelDisplayMode
	{
		ShowAll,
		PlayerOnly,
	}
}

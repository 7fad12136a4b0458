/*
 * Three source kinds with implicit values File 0, Device 1, Panorama 2.
 */
namespace DrareLio
{
	public enum SourceType
	{
		File,
		Device,
		Panorama,
	}
}

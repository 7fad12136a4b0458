/*
 * Two panorama modes with implicit values, Preprocess 0 and Stitch 1.
 */
namespace DrareLio
{
	public enum PanoramaMode
	{
		Preprocess,
		Stitch,
	}
}

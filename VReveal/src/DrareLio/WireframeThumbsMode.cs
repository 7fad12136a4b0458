/*
 * Two thumbnail modes; WireFrame is 0, so it is the default value.
 */
namespace DrareLio
{
	public enum WireframeThumbsMode
	{
		WireFrame,
		StretchedImage,
	}
}

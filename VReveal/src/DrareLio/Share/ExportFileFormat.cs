using DrareLio.Share;

namespace DrareLio.Share
{
	/// <summary>
	/// Members have implicit values 0 to 9 in declared order, so RAW is the default. Adding or
	/// reordering members changes their numeric values. BMP and JPG describe image sequences rather
	/// than a single video file, and WMV and MP4 are not described as AVI output.
	/// </summary>
	public enum ExportFileFormat
	{
		/// <summary>Raw uncompressed RGB. Will return an AVI file</summary>
		RAW,		
		/// <summary>Motion-JPEG codec compression. Will return an AVI file</summary>
		MJPG,		
		/// <summary>Xvid MPEG-4 codec compression. Will return an AVI file</summary>
		XVID,		
		/// <summary>DivX MPEG-4 codec compression. Will return an AVI file</summary>
		DIVX,		
		/// <summary>PAL or NTSC_720 DV-AVI for video editing. Will return an AVI file</summary>
		DV,		
		/// <summary>Microsoft codec. Does not usually give good results, although small file size</summary>
		WMV,		
		/// <summary>MP4 file container for MPEG4 codecs. Tends to smooth chroma but not luma. Can be used to enable MPEG 4 format cameras.</summary>
		MP4,		
		/// <summary>BMP image sequence. The most basic, largest, but most editing-friendly image sequence</summary>
		BMP,		
		/// <summary>JPEG image sequence. Good quality, smallest size image sequence, but possibly tricky to edit</summary>
		JPG,		
		/// <summary>H.264 AVC compression</summary>
		H264_AVI,		
	}
}

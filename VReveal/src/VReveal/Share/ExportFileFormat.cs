/*
 * Ten values whose ordinals follow declaration order; RAW is zero, the default.
 */
namespace VReveal.Share
{
    public enum ExportFileFormat {RAW, MJPG, XVID, DIVX, DV, WMV, MP4, BMP, JPG, H264_AVI}
}

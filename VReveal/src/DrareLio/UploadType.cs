namespace DrareLio
{
	/// <summary>
	/// To specify what type of upload service should be used.
	/// </summary>
	public enum UploadType
	{
		/// <summary>
		/// Upload to Facebook.
		/// </summary>
		Facebook,

		/// <summary>
		/// Upload to YouTube.
		/// </summary>
		YouTube,
	}
}

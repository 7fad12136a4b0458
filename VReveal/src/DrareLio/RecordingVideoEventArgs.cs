/*
 * Event data carrying one video file name, set at construction.
 */
using System;

namespace DrareLio
{
	public class RecordingVideoEventArgs : EventArgs
	{
		public string videoFileName = "";

		public RecordingVideoEventArgs(string fileName)
		{
			videoFileName = fileName;
		}
	}
}

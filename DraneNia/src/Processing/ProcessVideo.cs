/*
 * Declares handler delegates for video-processing events and error events, each taking a sender
 * and event arguments.
 */
using DraneNia.Core;
using DraneNia.Player;

namespace DraneNia.Processing
{
  #region Event classes
  public delegate void ProcessVideoEventHandler(object sender, ProcessVideoEventArgs eventArgs);
  public delegate void ProcessVideoErrorEventHandler(object sender, ProcessVideoErrorEventArgs eventArgs);
  #endregion
}

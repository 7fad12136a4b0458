/*
 * Receives player notifications over remoting and raises them as WinForms events on the thread of
 * the control whose window handle came with each notification. PlayerWrapper.OnPlayerEvent calls
 * three of these methods through its IPlayerWrapperEvents proxy. Each method does nothing when no
 * handler is attached or when the handle maps to no control in this process. Otherwise it queues
 * the handler with BeginInvoke and passes the Control for that exact handle as sender.
 */
using System;
using System.Windows.Forms;

namespace DraneNia.Player
{
	/// <summary>
	/// Summary description for PlayerWrapperEvents.
	/// </summary>
	public class PlayerWrapperEvents : MarshalByRefObject,IPlayerWrapperEvents
	{
		/// <summary>
		/// Obtain lifetime service object. This method makes use of MBR Leasing.
		/// </summary>
		/// <returns>null, so lifetime is infinite</returns>
		public override object InitializeLifetimeService()
		{			
			return null;
		}

		#region Events

		/// <summary>
		/// Handlers run on the UI thread of the control found for the handle, not on the remoting
		/// thread that delivers the call.
		/// </summary>
		public event EventHandler ReprocessStarted;
		public event EventHandler ReprocessStopped;
		public event ReprocessErrorEventHandler ReprocessError;
		public event EventHandler EndPaint;

		#endregion

		#region IPlayerWrapperEvents Members

		private Control parentControl
		{
			get
			{
				Control c = Application.OpenForms["MainForm"];
				if (c == null)
					c = Application.OpenForms["FormMain"];
				return c;
			}
		}

		public void OnReprocessStarted(IntPtr handle)
		{

			if(this.ReprocessStarted != null)
			{
				// FromChildHandle also matches a window inside a control, which gives a target for
				// BeginInvoke. The sender uses FromHandle, which is null unless the handle is
				// itself a Control's own window. The EventArgs argument is null.
				Control c = Control.FromChildHandle(handle);
				if(c != null) 
					c.BeginInvoke(
						this.ReprocessStarted, 
						new object[]{Control.FromHandle(handle), null});
			}
		}

		public void OnReprocessStopped(IntPtr handle)
		{
            // Same dispatch as OnReprocessStarted: nothing happens without a handler or a matching
            // control.
            if (this.ReprocessStopped != null)
            {
                Control c = Control.FromChildHandle(handle);
                if (c != null)
                    c.BeginInvoke(
                        this.ReprocessStopped,
                        new object[] { Control.FromHandle(handle), null });
            }
		}

        public void OnReprocessError(
            IntPtr handle, 
            DraneNia.Core.Common.ProcessingStatus status, string error)
		{
            if (this.ReprocessError != null)
            {
                // The status and error text travel in ReprocessErrorEventArgs, with the Control
                // for the exact handle as sender.
                Control c = Control.FromChildHandle(handle);
                if (c != null)
                    c.BeginInvoke(
                        this.ReprocessError,
                        new object[] { Control.FromHandle(handle), new ReprocessErrorEventArgs(status,error) });
            }
		}

		public void OnEndPaint(IntPtr handle)
		{			
			// The same pattern applies to EndPaint: the sender may be null and the EventArgs
			// argument is null.
			if(this.EndPaint != null)
			{
				Control c = Control.FromChildHandle(handle);
				if(c != null) 
					c.BeginInvoke(
						this.EndPaint, 
						new object[]{Control.FromHandle(handle), null});
			}
		}

		#endregion
	}
}

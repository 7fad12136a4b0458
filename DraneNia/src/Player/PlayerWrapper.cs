/*
 * PlayerWrapper is a remotable object that owns one native player handle from mdspproc.dll. It
 * forwards playback, capture, filter, renderer and CUDA calls to that handle, and calls
 * Common.CheckResult after most of them. The expected order is: Create makes the handle and
 * attaches renderers; Open loads a source, registers the event callback and sets _opened; then
 * come Play, Pause, Seek and the queries; Close and Destroy come last. Most queries do nothing or
 * return a default value until Open has run. Native processing events come back through
 * OnPlayerEvent and are passed on to the IPlayerWrapperEvents proxy obtained in the constructor.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using static DraneNia.Core.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using DraneNia.Core;
using DraneNia;

namespace DraneNia.Player
{
    /// <summary>
    /// Summary description for PlayerWrapper.
    /// </summary>
    public class PlayerWrapper : MarshalByRefObject, IPlayerWrapper
    {
        /// <summary>
        /// Set once in the constructor. OnPlayerEvent calls through it without a null check.
        /// </summary>
        private IPlayerWrapperEvents _events;
        /// <summary>
        /// Held in a field so the delegate stays reachable for as long as native code keeps the
        /// function pointer registered in Open. A delegate referenced only by native code can be
        /// garbage collected.
        /// </summary>
        private CallbackFcn PlayerCallback;

        public IPlayerWrapperEvents Events
        {
            get { return _events; }
        }

        /// <summary>
        /// Create adds a renderer for this control only on its first call, so the control must be
        /// assigned before Create.
        /// </summary>
        private Control _secondaryPlayer;

        public Control SecondaryPlayer
        {
            set { _secondaryPlayer = value; }
            get { return _secondaryPlayer; }
        }
        #region Variables

        MediaInfoLib.MediaInfo mediaInfoDLL;

        /// <summary>
        /// Variable which is used to store appDomain Guid for RemotingServer
        /// </summary>
        public static Guid guid;

        /// <summary>
        /// Zero means no native player exists. Create fills it and Destroy sets it back to zero,
        /// and several methods check it before calling native code.
        /// </summary>
        private IntPtr _hPlayer = new IntPtr(0);
        private bool _playing = false;
        /// <summary>
        /// Becomes true only once Open's CheckResult has returned, and Close clears it. Many
        /// queries return defaults while it is false.
        /// </summary>
        private bool _opened = false;
        private String _name="";
        private IntPtr _parentControlHandle = IntPtr.Zero;
        /// <summary>
        /// Keeps Create from adding the secondary renderer twice.
        /// </summary>
        private bool _hasSecondaryPlayer;

        /// <summary>
        /// Created on the first read of Renderers and then kept.
        /// </summary>
        private IRenderers _renderers;

        /// <summary>
        /// Declares the native entry points. Nearly all take the player handle returned by
        /// dll_Create as their first argument.
        /// </summary>
        internal class ImportedFunctions : MarshalByRefObject
        {
            const String DLL_NAME = "mdspproc.dll";

            /*
             * Create Player object
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerCreate")]
            public static extern int dll_Create([In][Out] ref IntPtr hPlayer);

            /*
             * Destroy Player object
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerDestroy")]
            public static extern int dll_Destroy(IntPtr hPlayer);

            /*
             * Open file for playback
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerOpen", CharSet = CharSet.Unicode)]
            public static extern int dll_Open(IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] String fileName,
                [MarshalAs(UnmanagedType.LPWStr)] String configFile,
                ref Common.QualitySettings settings);

            /*
             * Close object
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerClose")]
            public static extern int dll_Close(IntPtr hPlayer);

            /*
             * Seek operation
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSeek")]
            public static extern int dll_Seek(IntPtr hPlayer, Double dtimestamp);

            /*
             * Play operation
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerPlay")]
            public static extern int dll_Play(IntPtr hPlayer);

            /*
             * Pause operation
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerPause")]
            public static extern int dll_Pause(IntPtr hPlayer);

            /*
             * Get timestamp operation
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetPos")]
            public static extern int dll_GetPos(IntPtr hPlayer, ref Double timestamp);
            /*
             * Gets EOS state
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetEos")]
            public static extern int dll_GetEos(IntPtr hPlayer, ref bool eos);

            /*
             * Sets volume operation
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetVolume")]
            public static extern int dll_SetVolume(IntPtr hPlayer, int volume);

            /* Get a renderers object
             * 
             * 
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetRenderers")]
            public static extern int dll_GetRenderers(IntPtr hCore, [In][Out] ref IntPtr hRenderers);

            /*
             * Get core stream info
            */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetStreamInfo")]
            public static extern int dll_GetStreamInfo(IntPtr hCore, [In][Out]  StreamInfo streamInfo);


            /*
             * Query core stream info
            */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerQueryStreamInfo")]
            public static extern int dll_QueryStreamInfo(IntPtr hCore, [In][Out]  StreamInfo streamInfo);


            /* Get media format info
             * 
             * 
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetFormatInfo")]
            public static extern int dll_GetFormatInfo(IntPtr hCore, [In][Out] 
				ref FormatInfoUnmanaged formatInfo);    

            /* Get processing filters object
             * 
             * 
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetFilterConfig")]
            public static extern int dll_GetFilterConfig(IntPtr hCore, [In][Out] ref IntPtr hFilters);

            /* Set processing filters object
             * 
             * 
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetFilterConfig")]
            public static extern int dll_SetFilterConfig(IntPtr hCore, IntPtr hFilters,RECT roi,int streamType);

            /// <summary>
            /// The field order and types must match the native structure. A bool field marshals by
            /// default as a 4-byte Win32 BOOL.
            /// </summary>
            internal struct PlaybackStatsUnmanaged
            {
                public Double playbackFps;
                public Double streamFps;
                public bool inProcessing;
            }

            /* Get playback stats
             * 
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetStats")]
            public static extern int dll_GetStats(IntPtr hPlayer, [In][Out] ref PlaybackStatsUnmanaged stats);

            /* 
             * Step: play single frame and pause;
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerStep")]
            public static extern int dll_Step(IntPtr hPlayer);

            /* 
             * Shows capture dialog box ( VFW )
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowCaptureDialog")]
            public static extern int dll_ShowCaptureDialog(IntPtr hPlayer, IntPtr hWnd, int type, int iDialog);

            /* 
             * Set capture ( for VFW sources )
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetCapture", CharSet = CharSet.Unicode)]
            public static extern int dll_SetCapture(IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] String outputFileNameO,
                [MarshalAs(UnmanagedType.LPWStr)] String outputFileNameE,
                ref Common.QualitySettings settings);

			/* 
             * Set streaming source
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetStreaming", CharSet = CharSet.Unicode)]
            public static extern int dll_SetStreaming(IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] String url);

			/* 
             * Is IPSource
             */
			[DllImport(DLL_NAME, EntryPoint = "wPlayerIsIPSource", CharSet = CharSet.Unicode)]
			public static extern int dll_IsIPSource(IntPtr hPlayer,ref bool result);

            /* 
             * Check if capture device supports Crossbar control
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerHasCrossbar")]
            public static extern int dll_HasCrossbar(IntPtr hPlayer, ref bool result);

            /* 
             * Check if capture device has a Tuner
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerHasTuner")]
            public static extern int dll_HasTuner(IntPtr hPlayer, ref bool result);

            /* 
             * Show Crossbar device dialog
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowCrossbarDialog")]
            public static extern int dll_ShowCrossbarDialog(IntPtr hPlayer, IntPtr hWnd);

            /* 
             * Show Tuner device dialog
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowTunerDialog")]
            public static extern int dll_ShowTunerDialog(IntPtr hPlayer, IntPtr hWnd);

			/*
			 * Set Player notification callback
			*/
			[DllImport(DLL_NAME, EntryPoint = "wPlayerSetCallback")]
			public static extern int dll_PlayerSetCallback(IntPtr hPlayer, CallbackFcn pCb); 

			/*
			 * Get processing error
			 */
			[DllImport(DLL_NAME, EntryPoint = "wPlayerGetProcessingError")]
			public static extern int dll_PlayerGetProcessingError(IntPtr hPlayer, 
								StringBuilder error);

			/*
			 * CUDA Set device
			 */
			[DllImport(DLL_NAME, EntryPoint = "wCUDASetDevice")]
			public static extern int dll_CUDASetDevice(IntPtr hPlayer, int devid);

			/*
			 * CUDA Get device
			 */
			[DllImport(DLL_NAME, EntryPoint = "wCUDAGetDevice")]
			public static extern int dll_CUDAGetDevice(IntPtr hPlayer, 
                [In][Out] ref int devid);

			/*
			 * Create DirectShow dump
			 */
			[DllImport( DLL_NAME, EntryPoint="wCreateDirectShowDump",
                CharSet=CharSet.Unicode)]
			public static extern int dll_CreateDirectShowDump(
                [MarshalAs(UnmanagedType.LPWStr)] string fileName );

            /* 
             * Apply forward transformation of point
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerTransformForward")]
            public static extern int dll_TransformForward(IntPtr hPlayer, ref int x, ref int y);
            
            /* 
             * Apply backward transformation of point
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerTransformBackward")]
            public static extern int dll_TransformBackward(IntPtr hPlayer, ref int x, ref int y);

            /* 
             * Set output video settings
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetOutputSettings")]
            public static extern int dll_PlayerSetOutputSettings(IntPtr hPlayer, int width, int height, int scalingMethod, Int64 timePerFrame);

            /* 
             * Set realtime playback mode
             */
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetRealTime")]
            public static extern int dll_PlayerSetRealTime(IntPtr hPlayer, bool realTime);
        }

        #endregion

        #region IPlayerWrapper Members

        /// <summary>
        /// The static guid must be assigned before construction. It names the remote sink here and
        /// the channel that Destroy unregisters, and the two processes have to agree on it.
        /// Common.Initialize is paired with Common.Uninitialize in Destroy.
        /// </summary>
        public PlayerWrapper()
        {
            DraneNia.Core.Common.Initialize();
            Console.WriteLine("PlayerWrapper: " + guid.ToString());
            _events = (IPlayerWrapperEvents)IPCHelper.CreateRemoteInstanceAndWait(
                "PlayerWrapperSink" + guid.ToString(),
                "PlayerWrapperEvents",
                typeof(IPlayerWrapperEvents));

            MLProtect.InitializeProtection();
        }

        /// <summary>
        /// Obtain lifetime service object. This method makes use of MBR Leasing.
        /// </summary>
        /// <returns>null, so lifetime is infinite</returns>
        public override object InitializeLifetimeService()
        {			
            return null;
        }

        public void SetVolume(int volume)
        {
            // When no file is open the call is silently ignored.
            if(_opened)
            {
                PlayerWrapper.ImportedFunctions.dll_SetVolume(_hPlayer,volume);
				Common.CheckResult();
			}
		}

		public MediaInfo GetMediaInfo()
		{
			if(_opened)
			{				
                MediaInfo mInfo = new MediaInfo();

				FormatInfoUnmanaged fInfo = new FormatInfoUnmanaged();
				// The native call writes strings into these buffers (256, 256 and 260 bytes),
				// which are read back as ANSI. The name itself comes from _name rather than from
				// fInfo.name.
				fInfo.name = Marshal.AllocCoTaskMem(256);
				fInfo.format = Marshal.AllocCoTaskMem(256);
				fInfo.fileMask = Marshal.AllocCoTaskMem(260);				

				ImportedFunctions.dll_GetFormatInfo(_hPlayer,ref fInfo);
				Common.CheckResult();

                mInfo.Format.name = _name;
                mInfo.Format.format = Marshal.PtrToStringAnsi(fInfo.format);
                mInfo.Format.duration = fInfo.duration;
                mInfo.Format.fileMask = Marshal.PtrToStringAnsi(fInfo.fileMask);

                // Video and audio are filled in place through the same entry point. The StreamInfo
                // subclass passed in determines what is read.
                PlayerWrapper.ImportedFunctions.dll_GetStreamInfo(_hPlayer, mInfo.Video);
                Common.CheckResult();
                PlayerWrapper.ImportedFunctions.dll_GetStreamInfo(_hPlayer, mInfo.Audio);
                Common.CheckResult();

				Marshal.FreeCoTaskMem(fInfo.name);
				Marshal.FreeCoTaskMem(fInfo.format);
				Marshal.FreeCoTaskMem(fInfo.fileMask);
				
				// A nonzero rate passed to Open overrides the native value. For example, Open with
				// 25.0 makes frameRate 25 whatever the stream reports.
				if (_frameRate != 0)
				    mInfo.Video.frameRate = _frameRate;				

				return mInfo;
			}
			else
             throw new Exception(DraneNia.Localization.LocalizationPelsaviaCore.useString("strLocFileNotOpened"));
		}

		public PlaybackStats GetPlaybackStats()
		{
			// When no file is open, this default object with zero values is returned. The native
			// result is not passed to CheckResult.
			PlaybackStats p = new PlaybackStats();

			if(_opened)
			{
				PlayerWrapper.ImportedFunctions.PlaybackStatsUnmanaged stats = 
					new PlayerWrapper.ImportedFunctions.PlaybackStatsUnmanaged();

				PlayerWrapper.ImportedFunctions.dll_GetStats(_hPlayer, ref stats);
                p.RealFramerate = stats.playbackFps;
                p.StreamFramerate = stats.streamFps;
                // The percentage is kept within 0 to 100, and a stream rate of 0 is treated as 0%
                // to avoid dividing by zero. For example, 24 of 30 fps gives 80, and 33 of 30 fps
                // gives 110, which is clamped to 100.
                if (stats.streamFps > 0.0f)
                {
                    p.FrameratePercent = 100.0f * stats.playbackFps / stats.streamFps;
                
                }
                else
                {
                    p.FrameratePercent = 0.0f;
                }
                if (p.FrameratePercent > 100.0f)
                    p.FrameratePercent = 100.0f;
                p.inProcessing = stats.inProcessing;
			}

			return p;
		}
		
		public System.Drawing.Size GetVideoSize()
		{
			if(_opened)
			{
				VideoStreamInfo si = new VideoStreamInfo();
				// This uses the query entry point rather than dll_GetStreamInfo. Before Open the
				// method returns 0x0 without any native call.
				PlayerWrapper.ImportedFunctions.dll_QueryStreamInfo(_hPlayer,si);
				Common.CheckResult();

				return si.Size;
			}

			return new Size(0,0);
		}

		public double GetPosition()
		{
			double position = 0.0f;
            
			// When no file is open the position stays 0.
			if(_opened)
			{                            
				PlayerWrapper.ImportedFunctions.dll_GetPos(_hPlayer, ref position);
				Common.CheckResult();
			}

			return position;
		}

        public void Seek(double timeStamp)
        {
            if (_opened)
            {
                PlayerWrapper.ImportedFunctions.dll_Seek(_hPlayer, timeStamp);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Reports true when no file is open, so a loop waiting for end of stream stops rather than
        /// spinning.
        /// </summary>
        public bool GetEOS()
        {
            if (_opened)
            {
                bool eos = false;

                PlayerWrapper.ImportedFunctions.dll_GetEos(_hPlayer, ref eos);
                Common.CheckResult();
                return eos;
            }
            else
                return true;
        }
        
        public bool Playing
        {
            get{ return _playing;}
        }
        public bool Opened
        {
            get{ return _opened;}
        }
        
        public IRenderers Renderers
		{
			get
			{
				// Fetched lazily. If the native call returns a zero handle, the field stays null
				// and the next read asks again. Create depends on this getter right after
				// dll_Create.
				if(_renderers == null)
				{					
                    IntPtr hRenderers = new IntPtr(0);

                    PlayerWrapper.ImportedFunctions.dll_GetRenderers(_hPlayer,ref hRenderers);
					Common.CheckResult();
					if(hRenderers != (IntPtr)0)
					{
						_renderers = new Renderers(hRenderers);
					}
				}
				return _renderers;
			}
		}

        /// <summary>
        /// Not cached: each call wraps a fresh FilterConfig around the returned handle. It returns
        /// null when the handle is zero.
        /// </summary>
        public IFilterConfig GetFilterConfig()
        {
            IntPtr p = new IntPtr(0);

            PlayerWrapper.ImportedFunctions.dll_GetFilterConfig(_hPlayer, ref p);
            Common.CheckResult();

            if (p != (IntPtr)0)
            {
                return new FilterConfig(p);
            }

            return null;

        }


        public void SetFilterConfig(IFilterConfig filterConfig, Rectangle roi, StreamType streamType)
        {

            // The right and bottom edges are computed as X + Width and Y + Height. For example, X
            // = 10 and Width = 100 give left 10 and right 110. filterConfig must not be null,
            // because its Handle is read.
            RECT r = new RECT();
            r.left = roi.X;
            r.top = roi.Y;
            r.right = roi.Right;
            r.bottom = roi.Bottom;

            PlayerWrapper.ImportedFunctions.dll_SetFilterConfig(_hPlayer, filterConfig.Handle, r, (int)streamType);
            Common.CheckResult();
        }

		public void Create(IntPtr parentControlHandle, int CUDADeviceId, RendererType rendererType)
		{
			// A second call returns here, so the secondary renderer block further down runs only
			// on the first call. This also makes the inner test that follows always true.
			if(_hPlayer != (IntPtr)0)
				return;

            PlayerCallback = new CallbackFcn(OnPlayerEvent);
			_parentControlHandle = parentControlHandle;

			if(_hPlayer == (IntPtr)0)
			{
				try
				{
					PlayerWrapper.ImportedFunctions.dll_Create(ref _hPlayer);
					Common.CheckResult();
                    this.Renderers.AddRenderer(_parentControlHandle, rendererType);
					Common.CheckResult();
				}
				catch(Exception e)
				{
					// A renderer failure reported as "D3D_FAIL" becomes a localized message box,
					// and creation continues without a renderer. Any other exception propagates to
					// the caller.
					if(e.Message == "D3D_FAIL")
					{
                        String message = DraneNia.Localization.LocalizationPelsaviaCore.useString("strLocFailedD3d");
                        MessageBox.Show(message);
					}
					else
						throw e;
				}

                // Runs even after a D3D failure, so the handle still gets its CUDA device.
                SetCUDADevice(CUDADeviceId);
				
			}

			if(_secondaryPlayer != null && !_hasSecondaryPlayer)
			{
				try
				{
                    this.Renderers.AddRenderer(_secondaryPlayer.Handle, rendererType);
					Common.CheckResult();
				}
				catch(Exception e)
				{
					if(e.Message == "D3D_FAIL")
					{
						String message = DraneNia.Localization.LocalizationPelsaviaCore.useString("strLocFailedD3d");
						MessageBox.Show(message);
					}
					else
						throw e;
				}
				// Set even when adding the renderer failed with D3D_FAIL, so it is never retried.
				_hasSecondaryPlayer = true;
			}
		}
		
		public static bool IsImage(string path)
        {
            try
            {
                // The comparison is case-insensitive, and only these four extensions count, so
                // ".jpeg" or ".tiff" give false. A null path or invalid path characters throw
                // inside the try and also give false.
                String ext = System.IO.Path.GetExtension(path).ToLower();
                if (ext == ".jpg" || ext == ".bmp" || ext == ".png" || ext == ".tif")
                    return true;
            }
            catch (Exception)
            {                
            }
            return false;
        }

        public string VideoName
        {
            get { return _name; }
            set { _name = value; }
        }

        public void Open(String fileName, String pchainPath, Common.QualitySettings settings, String multiSegmentMask, double initialFrameRate)
        {
            DateTime t = DateTime.Now;
            Console.WriteLine(t.ToString("o") + "   PlayerWrapper.Open - before");
            _frameRate = initialFrameRate;
            // A non-empty mask for a non-image opens the fileName's directory joined with the mask
            // instead of the file. For example, clips\a.avi with mask "*.avi" opens clips\*.avi.
            if (multiSegmentMask != "" && !IsImage(fileName))
            {
                ImportedFunctions.dll_Open(_hPlayer, System.IO.Path.GetDirectoryName(fileName) + "\\" + multiSegmentMask, pchainPath, ref settings);
            }
            else
            {
                ImportedFunctions.dll_Open(_hPlayer, fileName, pchainPath, ref settings);
            }
            Common.CheckResult();
            Console.WriteLine(DateTime.Now.ToString("o") + "   PlayerWrapper.Open - after");
            // The callback is registered only after CheckResult returns for the open. The native
            // player then calls OnPlayerEvent through PlayerCallback.
            PlayerWrapper.ImportedFunctions.dll_PlayerSetCallback(_hPlayer, PlayerCallback);

            // The plain fileName is stored even when a mask path was opened; GetMediaInfo reports
            // this name.
            _name = fileName;
            _opened = true;
            Console.WriteLine("DUMP CREATED");
        }

        public void Close()
        {
            if(_opened)
            {
                // The flags are cleared before the native close, so the wrapper reports closed
                // even if CheckResult then raises.
                _opened = false;
                _playing = false;
                _name="";

                PlayerWrapper.ImportedFunctions.dll_Close(_hPlayer);
                Common.CheckResult();
            }
        }

        public void Play()
        {
            // There is no _opened check here. _playing changes only after CheckResult returns.
            PlayerWrapper.ImportedFunctions.dll_Play(_hPlayer);
            Common.CheckResult();
            _playing=true;
        }

        public void Pause()
        {
            PlayerWrapper.ImportedFunctions.dll_Pause(_hPlayer);
            Common.CheckResult();
            _playing=false;
        }

        public void Destroy()
        {
            // With a zero handle the call does nothing, so repeated calls are harmless. Close runs
            // first so the native player is closed before it is destroyed.
            if(_hPlayer != (IntPtr)0)
            {
                Close();

                PlayerWrapper.ImportedFunctions.dll_Destroy(_hPlayer);
                Common.CheckResult();
                _hPlayer = (IntPtr)0;
				Common.Uninitialize();
                IPCHelper.UnregisterChannel("PlayerWrapperProxy" + guid.ToString());
            }
        }

		public void StepForward()
		{
			if(_opened)
			{
				PlayerWrapper.ImportedFunctions.dll_Step(_hPlayer);
				Common.CheckResult();
			}
		}

		public enum CaptureDialogs
		{
			Source=1,
			Format=2,
			Display=4
		}

		public void ShowCaptureDialog(CaptureDialogs iDialog)
		{
			// The fixed type 1 and the parent control's window are passed along with the chosen
			// dialog value. The call works without an open file.
			PlayerWrapper.ImportedFunctions.dll_ShowCaptureDialog(_hPlayer,_parentControlHandle,1,(int)iDialog);
			Common.CheckResult();
		}

		public void ShowCrossbarDialog()
		{
			if(_opened)
			{
				PlayerWrapper.ImportedFunctions.dll_ShowCrossbarDialog(_hPlayer,_parentControlHandle);
				Common.CheckResult();
			}
		}

		public bool HasCrossbar()
		{
			bool hasCrossbar = false;

			// Reports false when no file is open.
			if(_opened)
			{
				PlayerWrapper.ImportedFunctions.dll_HasCrossbar(_hPlayer,ref hasCrossbar);
				Common.CheckResult();
			}

			return hasCrossbar;
		}
		
		public void SetCapture(String outputFileNameO, String outputFileNameE, ref Common.QualitySettings settings)
		{
			// settings is passed by reference, so any change the native side makes is visible to
			// the caller.
			PlayerWrapper.ImportedFunctions
                .dll_SetCapture(_hPlayer, outputFileNameO, outputFileNameE, ref settings);
			
            Common.CheckResult();
		}

		public void SetStreaming(String url)
		{
			// Only a handle is needed, not an open file, so this can be set between Create and
			// Open.
			if (_hPlayer != IntPtr.Zero)
			{
				PlayerWrapper.ImportedFunctions.dll_SetStreaming(_hPlayer, url);
				Common.CheckResult();
			}
		}

		public bool IsIPSource()
		{
			bool ret = false;
			if (_hPlayer != IntPtr.Zero)
			{
				PlayerWrapper.ImportedFunctions.dll_IsIPSource(_hPlayer, ref ret);
				Common.CheckResult();
			}
			return ret;
		}

		void OnPlayerEvent(EventType eventType, Common.ProcessingStatus status)
		{
			// Only these three event types are forwarded, each with the parent control handle; any
			// other type is ignored. For an error, the text comes from GetProcessingError.
			if(eventType == EventType.StartProcessing)
			{
				_events.OnReprocessStarted(_parentControlHandle);
			}
			else if(eventType == EventType.EndProcessing)
			{
				_events.OnReprocessStopped(_parentControlHandle);
			}
			else if(eventType == EventType.ProcessingError)
			{
				_events.OnReprocessError(_parentControlHandle,status,GetProcessingError());
			}
		}

        public string GetProcessingError()
		{
			// Returns an empty string without a handle or an open file. Otherwise it reads up to
			// the 4096-character buffer.
			if (_hPlayer != (IntPtr)0 && _opened)
			{			
				StringBuilder e = new StringBuilder(4096);				
				PlayerWrapper.ImportedFunctions.dll_PlayerGetProcessingError(_hPlayer,e);
				return e.ToString();;
			}
			return "";
		}
		
		public int GetCUDADevice()
		{
			// Returns 0 without a handle. The CUDA calls are not passed to CheckResult.
			int devid = 0;
			if (_hPlayer != (IntPtr)0)
			{
				PlayerWrapper.ImportedFunctions.dll_CUDAGetDevice(_hPlayer, ref devid);
			}
			return devid;
		}

		public void SetCUDADevice( int devid )
		{
			if (_hPlayer != (IntPtr)0)
			{
				// Create calls this right after making the handle. Later calls change the device
				// of the existing player.
				PlayerWrapper.ImportedFunctions.dll_CUDASetDevice( _hPlayer, devid );
			}
		}

		public Point TransformForward(Point point, string filterName)
		{
			// The coordinates are copied into locals that the native call overwrites through ref,
			// so the Point passed in is unchanged.
			int x = point.X;
			int y = point.Y;

			PlayerWrapper.ImportedFunctions.dll_TransformForward(_hPlayer, ref x, ref y);
			return new Point(x, y);
		}

		public Point TransformBackward(Point point, string filterName)
		{
			int x = point.X;
			int y = point.Y;

			PlayerWrapper.ImportedFunctions.dll_TransformBackward(_hPlayer, ref x, ref y);
			return new Point(x, y);
		}
		/// <summary>
		/// Set by Open and read by GetMediaInfo; zero means the native frame rate is kept.
		/// </summary>
		private double _frameRate;
        
        public void SetOutputSettings(Size outputSize, int scalingMethod, double frameRate)
	    {
            if (_hPlayer == IntPtr.Zero)
	            return;

            Int64 timePerFrame = 0;
            // The frame duration is in units of 1e7 per second, so 25 fps gives 400000 and 30 fps
            // gives 333333, truncated by the cast. A frameRate of 0 sends 0.
            if (frameRate != 0)
                timePerFrame = (Int64)(1.0e7 / frameRate);

            PlayerWrapper.ImportedFunctions.dll_PlayerSetOutputSettings(_hPlayer, outputSize.Width, outputSize.Height, scalingMethod, timePerFrame);
            Common.CheckResult();		
	    }

        public void SetRealTime(bool realTime)
        {
            // There is no handle or _opened check before this native call.
            PlayerWrapper.ImportedFunctions.dll_PlayerSetRealTime(_hPlayer, realTime);
            Common.CheckResult();		            
        }
        #endregion
    }

}

/*
 * Drives capture on a player. Start records the current position, fills in capture size and frame
 * timing and hands the output names to the player wrapper; Stop clears those names. When
 * SplitSegments is set with a positive SegmentSize, a 100 ms timer closes the current part once
 * the position has moved more than SegmentSize past the part's start, then reopens capture under
 * the next part's name. Subclasses build the file names through GetVideoPartName from the base
 * name, the enhanced flag, the start position and the part number.
 */
using System;

using static DraneNia.Core.Common;
using DraneNia.Player;

using System.Windows.Forms;

namespace DraneNia.Recorder
{
    /// <summary>
    /// Common capture interface. 
    /// </summary>
    public abstract class Recorder
    {
        public event EventHandler RecordingStarted;
        public event EventHandler RecordingFinished;
        public event EventHandler RecordingPartStarted;
        public event EventHandler RecordingPartFinished;

        private string _captureFileName = "";
        public string CaptureFileName
        {
            get
            {
                return _captureFileName;
            }
        }

        private bool _captureEnhanced;
        public bool CaptureEnhanced
        {
            get
            {
                return _captureEnhanced;
            }
        }

        /// <summary>
        /// Passed by ref to the player wrapper in every SetCapture call, so any changes the wrapper
        /// makes carry into later parts.
        /// </summary>
        private QualitySettings _settings;
        public bool SplitSegments;
        public int SegmentSize;
        private double _recordingStartPos;
        /// <summary>
        /// Zero-based index of the current part; Start resets it and the timer raises it.
        /// </summary>
        private int _currentVideoPart;
        public int CurrentVideoPart
        {
            get
            {
                return _currentVideoPart;
            }
        }

        private Player.Player _player;

        public Recorder(DraneNia.Player.Player player)
        {
            // A Windows Forms timer, so ticks run on the UI thread; it stays off until Start
            // enables it.
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);

            _player = player;
        }

        private Timer _timer = new Timer();

        private bool _recording = false;
        public bool Recording
        {
            get
            {
                return _recording;
            }
        }

        protected abstract string GetVideoPartName(string fileName, bool captureEnhanced, double startTimestamp, int videoPartNumber);

        /// <summary>
        /// Name for the part in progress, built from the current part's start position and number.
        /// </summary>
        public string GetVideoPartName(bool enhanced)
        {
            return GetVideoPartName(_captureFileName, enhanced, _recordingStartPos, _currentVideoPart);
        }

        public bool IsIPSource()
        {
            return _player.PlayerWrapper.IsIPSource();
        }

        public void Start(string outputFileNameBase, bool captureEnhanced, QualitySettings settings)
        {
            _recordingStartPos = _player.Position;
            _recording = true;
            _currentVideoPart = 0;
            _captureEnhanced = captureEnhanced;
            _settings = settings;
            _settings.captureWidth = _player.MediaInfo.Video.Width;
            _settings.captureHeight = _player.MediaInfo.Video.Height;

            double frameRat = _player.MediaInfo.Video.frameRate;
            // A zero frame rate gives 0 instead of dividing by zero.
            if (frameRat == 0)
            {
                _settings.captureTimePerFrame = 0;
            }
            else
            {
                // Ten million divided by the frame rate: 25 fps gives 400000.
                _settings.captureTimePerFrame = (long)(10000000 / frameRat);
            }

            _captureFileName = outputFileNameBase;

            if (SplitSegments && SegmentSize > 0)
            {
                _timer.Enabled = true;
            }

            // An empty enhanced name is passed when enhanced capture is off.
            _player.PlayerWrapper.SetCapture(GetVideoPartName(_captureFileName, false, _recordingStartPos, _currentVideoPart), (captureEnhanced ? GetVideoPartName(_captureFileName, true, _recordingStartPos, _currentVideoPart) : ""), ref _settings);


            if(RecordingStarted!=null)
                RecordingStarted(this, null);
        }

        public void Stop()
        {
            _timer.Enabled = false;
            // Empty names end capture on both outputs.
            _player.PlayerWrapper.SetCapture("", "", ref _settings);
            _recording = false;
            
            if (RecordingFinished != null)
                RecordingFinished(this, null);
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // Example: with SegmentSize 60 and a part started at 10, the tick at position 70.5
            // sees 60.5 > 60 and starts part 1 at 70.5. A part can run up to one tick past
            // SegmentSize.
            if (_player.Position - _recordingStartPos > SegmentSize)
            {
                // Capture closes before the counter moves, so handlers of RecordingPartFinished
                // still see the finished part's CurrentVideoPart.
                _player.PlayerWrapper.SetCapture("", "", ref _settings);

                if (RecordingPartFinished != null)
                    RecordingPartFinished(this, null);

                _currentVideoPart++;
                _recordingStartPos = _player.Position;

                _player.PlayerWrapper.SetCapture(GetVideoPartName(_captureFileName, false, _recordingStartPos, _currentVideoPart), (_captureEnhanced ? GetVideoPartName(_captureFileName, true, _recordingStartPos, _currentVideoPart) : ""), ref _settings);
            }
        }
    }
}

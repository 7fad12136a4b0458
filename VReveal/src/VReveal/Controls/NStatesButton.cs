namespace VReveal.Controls
{
    using System;
    using DraneNia.Skin;
    using System.Drawing;

    /// <summary>
    /// state is the new CurrentState, in the range 0..NumberOfStates-1.
    /// </summary>
    public delegate void StateChangedDelegate(object sender, int state);

    /// <summary>
    /// N states buttoon.
    /// </summary>
    public class NStatesButton : DraneNia.Skin.Button
    {
        /// <summary>
        /// Raised after the image and Checked are updated, on every in-range assignment, including
        /// one that repeats the current state.
        /// </summary>
        public event StateChangedDelegate StateChanged;

        private int _numOfStates = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="NStatesButton"/> class.
        /// </summary>
        /// <param name="states">The states.</param>
        public NStatesButton(int states)
        {
            InitControll(states);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NStatesButton"/> class.
        /// </summary>
        public NStatesButton()
        {
            InitControll(3);
        }

        /// <summary>
        /// Inits the controll.
        /// </summary>
        /// <param name="states">The states.</param>
        private void InitControll( int states )
        {
            // Must be set before InitImages, which sizes the image array from it.
            _numOfStates = states;

            InitImages();

            this.Click += new EventHandler(NStatesButton_Click);
        }

        /// <summary>
        /// When the NStatesButton_ clicks.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void NStatesButton_Click(object sender, EventArgs e)
        {
            // Cycles through the states and wraps after the last one; with 3 images the order is
            // 0, 1, 2, 0. The wrap uses the image array length, which matches NumberOfStates
            // unless Images is assigned an array of another size.
            int nextState = _currentState + 1;
            if (nextState >= _images.Length)
                nextState = 0;

            CurrentState = nextState;
        }

        private int _currentState = 0;

        /// <summary>
        /// Gets or sets the current state.
        /// </summary>
        /// <value>The current state.</value>
        public int CurrentState
        {
            get { return _currentState; }
            set {
                // Values outside 0..NumberOfStates-1 are ignored: no image change and no event.
                if (value < _numOfStates && value >= 0)
                {
                    _currentState = value;
                    // A null slot keeps whatever image is currently shown.
                    Image = _images[_currentState] != null ? _images[_currentState] : Image;
                    // State 0 is the unchecked state; every other state shows as checked.
                    if (_currentState == 0)
                    {
                        this.Checked = false;
                    }
                    else
                    {
                        this.Checked = true;
                    }
                    if (StateChanged != null) StateChanged(this, CurrentState);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of states.
        /// </summary>
        /// <value>The number of states.</value>
        public int NumberOfStates
        {
            get { return _numOfStates; }
            set { _numOfStates = value; 
                InitImages();
                Refresh();
            }
        }

        /// <summary>
        /// Inits the images.
        /// </summary>
        private void InitImages()
        {
            // Keeps the images whose indices still fit. Shrinking from 4 to 2 keeps slots 0 and 1;
            // growing from 2 to 4 adds two null slots.
            Image[] temp = new Image[_numOfStates];
            if (_images != null && _images.Length > 0)
            {
                for (int i = 0; i < _images.Length; i++)
                {
                    if (temp.Length <= i) break;
                    if (_images[i] != null)
                        temp[i] = _images[i];
                }
            }

            _images = temp;

        }


        private Image[] _images;

        /// <summary>
        /// Gets or sets the images.
        /// </summary>
        /// <value>The images.</value>
        public Image[] Images
        {
            get { return _images; }
            // The array is stored as given, without being resized to NumberOfStates.
            set { _images = value; }
        }
    }
}

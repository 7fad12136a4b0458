using System;
using System.Collections.Generic;
using DraneNia.Skin;

namespace VReveal.Tools
{
    /// <summary>
    /// Shows the value of each registered slider in its value box and reports the user's slider
    /// changes. The shown value is Offset + slider value * Scale, rounded to Step and kept within
    /// Minimum..Maximum; e.g. scale 0.02 shows slider value 37 as "0.74".
    /// </summary>
    public static class TextBoxValidatingTool
    {
        public class TextBoxValidationParameters
        {
            public Label TextBox;
            public TrackBar TrackBar;
            public float Minimum;
            public float Maximum;
            public float DefaultValue;
            public float Step;
            public float Offset;
            public float Scale;
            public string Format;

            /// <summary>
            /// The default value is the minimum.
            /// </summary>
            public TextBoxValidationParameters(ref Label textBox, ref TrackBar trackBar, float minimum, float maximum,
                float step, float offset, float scale, string format)
                : this(ref textBox, ref trackBar, minimum, maximum, minimum, step, offset, scale, format)
            {
            }

            public TextBoxValidationParameters(ref Label textBox, ref TrackBar trackBar, float minimum, float maximum,
                float defaultValue, float step, float offset, float scale, string format)
            {
                TextBox = textBox;
                TrackBar = trackBar;
                Minimum = minimum;
                Maximum = maximum;
                DefaultValue = defaultValue;
                Step = step;
                Offset = offset;
                Scale = scale;
                Format = format;
            }

            internal float ValueOf(int trackBarValue)
            {
                float value = Offset + trackBarValue * Scale;
                if (Step > 0)
                    value = (float)Math.Round(Math.Round(value / Step) * Step, 6);
                return Math.Min(Maximum, Math.Max(Minimum, value));
            }
        }

        /// <summary>
        /// Raised after the user moves a registered slider; the sender is the slider.
        /// </summary>
        public static event EventHandler ValuesModified;

        private static Dictionary<TrackBar, TextBoxValidationParameters> _parameters = new Dictionary<TrackBar, TextBoxValidationParameters>();

        /// <summary>
        /// Registering a slider again replaces its parameters.
        /// </summary>
        public static void AddTextBoxValidation(TextBoxValidationParameters parameters)
        {
            TrackBar trackBar = parameters.TrackBar;
            if (!_parameters.ContainsKey(trackBar))
                trackBar.Scroll += delegate { UpdateTextBox(trackBar, true); };
            _parameters[trackBar] = parameters;
            UpdateTextBox(trackBar, false);
        }

        /// <summary>
        /// Shows the slider's current value; with modified set, also raises ValuesModified. A
        /// slider that was never registered is ignored.
        /// </summary>
        public static void UpdateTextBox(TrackBar trackBar, bool modified)
        {
            TextBoxValidationParameters parameters;
            if (trackBar == null || !_parameters.TryGetValue(trackBar, out parameters))
                return;
            parameters.TextBox.Text = String.Format(parameters.Format, parameters.ValueOf(trackBar.Value));
            if (modified && ValuesModified != null)
                ValuesModified(trackBar, EventArgs.Empty);
        }
    }
}

/*
 * Shows the processor and graphics ratings in a small skinned dialog. Callers fill the public
 * score and model fields before showing it. OnLoad turns those fields into two wrapping labels,
 * sizes each label to its text, and places the OK button and the bottom of the form below them.
 */
using System;
using System.Windows.Forms;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal.Performance
{
    /// <summary>
    /// Shows the processor and graphics card ratings with the model names; -1 marks a rating
    /// that was never measured and shows as "-".
    /// </summary>
    internal class PerformanceIndexScores : Form
    {
        private Label labelCpu;
        private Label labelGpu;
        private DraneNia.Skin.Button buttonOk;

        /// <summary>
        /// Stays -1 unless a caller sets it; any negative value is shown as "-".
        /// </summary>
        public double CpuScore = -1;
        public double GpuScore = -1;
        public string CpuModelText = "";
        public string GpuModelText = "";

        public PerformanceIndexScores()
        {
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Localization.useString("strLocPerformanceScores"), 400, 120);
            labelCpu = SkinnedDialog.AddLabel(this, "", 16, 16, 368);
            labelGpu = SkinnedDialog.AddLabel(this, "", 16, 0, 368);
            // Its right edge is at 384, 16 pixels inside the 400-wide client area; OnLoad sets its
            // top.
            buttonOk = SkinnedDialog.AddButton(this, theme, "OK", DialogResult.OK, 384, 0);
            AcceptButton = buttonOk;
            CancelButton = buttonOk;
        }

        protected override void OnLoad(EventArgs e)
        {
            labelCpu.Text = Localization.useString("strLocCpuScore") + " " + Score(CpuScore) + Environment.NewLine + CpuModelText;
            labelGpu.Text = Localization.useString("strLocGpuScore") + " " + Score(GpuScore) + Environment.NewLine + GpuModelText;
            SkinnedDialog.FitHeight(labelCpu);
            labelGpu.Top = labelCpu.Bottom + 12;
            SkinnedDialog.FitHeight(labelGpu);
            buttonOk.Top = labelGpu.Bottom + 16;
            ClientSize = new System.Drawing.Size(ClientSize.Width, buttonOk.Bottom + 12);
            base.OnLoad(e);
        }

        private static string Score(double score)
        {
            // One decimal place: 6 gives "6.0", 5.04 gives "5.0", and -1 gives "-".
            return score < 0 ? "-" : score.ToString("0.0");
        }
    }
}

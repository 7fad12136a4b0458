/*
 * Shows a colour-temperature setting as a solid colour swatch. A factor held in colorTemperature,
 * nominally 0 to 1, is clamped and scaled into a row index of the static wbLutTable of RGB
 * triples, and the same index converts to kelvin as 1000 plus 100 per row. Both temperature
 * setters store the factor and call SetBgColor. SetBgColor looks up the row, by default turns it
 * into its inverse-proportion colour, assigns it to BackColor and ForeColor, and forces a repaint.
 * OnPaint then fills the control with BackColor and can centre the kelvin value as text. Disabling
 * the control paints both colours Silver until it is enabled again or a temperature is set.
 */
using System;
using System.Linq;

namespace VReveal.Controls
{
  /// <summary>
  /// A swatch control whose colour follows a single stored factor, colorTemperature. Every path
  /// that changes the visible colour goes through SetBgColor, except disabling, which sets Silver
  /// directly.
  /// </summary>
  public class WBLutControl : DraneNia.Skin.Control
  {
    /// <summary>
    /// Kelvin value of table row 0. GetColorTemperatureKelvin adds IncLUTColorTemperature per row
    /// on top of it, so the table rows must stay evenly spaced by that step.
    /// </summary>
    private const int MinLUTColorTemperature = 1000;
    private const int MaxLUTColorTemperature = 40000;
    private const int IncLUTColorTemperature = 100;

    /// <summary>
    /// Maps a factor to a valid wbLutTable index by clamping it to [0,1], scaling by the last index
    /// and truncating toward zero. Factor 0 gives row 0 and factor 1 gives the last row, so
    /// out-of-range factors stored by the setters never index outside the table.
    /// </summary>
    private static int LUTindex(double colorTempFactor)
    {
      // Negative factors, including any value below zero passed to ColorTemperature, collapse onto
      // the first row.
      if (colorTempFactor < 0)
      {
        colorTempFactor = 0;
      }

      // Factors above 1 collapse onto the last row, so the swatch stops changing past that point.
      if (colorTempFactor > 1)
      {
        colorTempFactor = 1;
      }
      // The cast truncates, so a row is reached only once the factor reaches its exact fraction;
      // for example, the last row needs a factor of exactly 1.
      return (int)(colorTempFactor * (wbLutTable.Length - 1));
    }

    /// <summary>
    /// Converts a factor to kelvin through the same clamped index that SetBgColor uses, so the
    /// number shown and the colour painted always come from the same row.
    /// </summary>
    public static int GetColorTemperatureKelvin(double colorTempFactor)
    {
      int i = LUTindex(colorTempFactor);
      // Row i is taken to be 1000 + 100·i kelvin; index 0 gives 1000 K and index 10 gives 2000 K,
      // matching the row labels in wbLutTable.
      return MinLUTColorTemperature + i * IncLUTColorTemperature;
    }

    /// <summary>
    /// Factor shared by both setters, SetBgColor, the kelvin getter and OnPaint. The initial 0.197
    /// equals what ColorTemperaturePercent yields for an input of 100. The setters write it without
    /// validation; only LUTindex bounds it.
    /// </summary>
    double colorTemperature = 0.197;

    /// <summary>
    /// Alternative entry point that rescales its input before storing. The private getter returns
    /// the stored factor itself, not the value that was passed in.
    /// </summary>
    public double ColorTemperaturePercent
    {
      private get { return colorTemperature; }
      set
      {
        // Scales by 1/1000 and offsets by 0.097. An input of 100 gives 0.197, an input of 0 gives
        // 0.097, and an input of 903 gives 1.0. Inputs of 903 and above all land on the last table
        // row after clamping.
        colorTemperature = value / 1000.0 + 0.097;
        SetBgColor();
      }
    }

    public double ColorTemperature
    {
      get { return colorTemperature; }
      set
      {
        // Stores the factor unclamped and repaints even when the control is disabled, which
        // replaces the Silver set by OnEnabledChanged with the table colour.
        colorTemperature = value;
        SetBgColor();
      }
    }

    /// <summary>
    /// Read-only kelvin for the current factor, computed on each read through
    /// GetColorTemperatureKelvin.
    /// </summary>
    public int ColorTemperatureKelvin
    {
      get { return GetColorTemperatureKelvin(colorTemperature); }
    }

    /// <summary>
    /// Chooses in SetBgColor between the inverse-proportion colour and the raw table colour.
    /// Nothing in the shown class changes it after initialisation.
    /// </summary>
    bool invertColors = true;

    /// <summary>
    /// Recomputes the swatch colour from colorTemperature and pushes it to the control. Called by
    /// both setters and on enabling, so BackColor always reflects the latest factor unless the
    /// control was disabled afterwards.
    /// </summary>
    private void SetBgColor()
    {
      int r,g,b;
      int index = LUTindex(colorTemperature);
      // The index is already clamped, so this lookup stays in bounds for any double, including
      // values outside [0,1].
      var pix = wbLutTable[index];
      // In this branch each output channel works out to 255 × (smallest channel of the row) ÷
      // (that channel). The weakest table channel therefore becomes 255, and the strongest is
      // scaled down the most.
      if (invertColors)
      {
        // Reciprocals of each channel. These divisions stay finite only while every table channel
        // is non-zero; the smallest stored value is 1.
        double ri = 255d / pix.r;
        double gi = 255d / pix.g;
        double bi = 255d / pix.b;
        // The largest reciprocal belongs to the smallest original channel. Dividing by it keeps
        // every result in 0..255, which Color.FromArgb requires.
        double ii = Math.Max(Math.Max(ri, gi), bi);
        // Worked case for row (255, 56, 1): ri = 1, gi ≈ 4.55, bi = 255, and ii = 255. That gives
        // r = 1, g = 4 after truncation, and b = 255, a strong blue swatch for the reddest row.
        r = (int)(255d * ri / ii);
        g = (int)(255d * gi / ii);
        b = (int)(255d * bi / ii);
      }
      else
      {
        // Raw table colour, used when invertColors is false.
        r = pix.r;
        g = pix.g;
        b = pix.b;
      }
      // Alpha is fully opaque in this overload, so the swatch never blends with whatever lies
      // behind the control.
      var c = System.Drawing.Color.FromArgb(r, g, b);
      // Fore and back colours are set equal, so any text drawn in ForeColor by base painting would
      // be invisible; OnPaint draws its label in WindowText instead.
      this.BackColor = c;
      this.ForeColor = c;
      // Forces an immediate repaint so that OnPaint clears the control with the new BackColor.
      Refresh();
    }

    /// <summary>
    /// Restores the table colour when the control is enabled again and greys it out when it is
    /// disabled. The Silver state lasts only until the next SetBgColor call, which can also come
    /// from a temperature setter.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
      if (Enabled)
      {
        SetBgColor();
      }
      else
      {
        // Silver is assigned without calling Refresh, so the grey shows whenever the next repaint
        // happens.
        var l = System.Drawing.Color.Silver;
        this.BackColor = l;
        this.ForeColor = l;
      }
    }

    /// <summary>
    /// When true, OnPaint overlays the kelvin value on the swatch. Changing it does not trigger a
    /// repaint by itself.
    /// </summary>
    bool _writeColorTemperature = false;

    public bool WriteColorTemperature
    {
      get { return _writeColorTemperature; }
      set { _writeColorTemperature = value; }
    }

    /// <summary>
    /// Paints the whole control in BackColor, then optionally centres a text label such as "2000K"
    /// over it.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      // Clearing with BackColor is what makes the control show the colour chosen by SetBgColor or
      // the Silver set on disable.
      e.Graphics.Clear(this.BackColor);
      if (_writeColorTemperature)
      {
        var gr = e.Graphics;
        // Uses the same clamped lookup as the colour, so the label shows a multiple of 100 between
        // the table's first and last labelled rows.
        var txt = GetColorTemperatureKelvin(colorTemperature).ToString() + "K";
        var fgcolor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
        var size = gr.MeasureString(txt, this.Font);
        // Centres the measured string. For a 100×40 control and a 40×14 text, the top-left point
        // is (30, 13). The point goes negative when the text is larger than the control.
        var topLeft = new System.Drawing.PointF((Width - size.Width) / 2, (Height - size.Height) / 2);
        gr.DrawString(txt, this.Font, new System.Drawing.SolidBrush(fgcolor), topLeft);
      }
    }

    /// <summary>
    /// One RGB row of the lookup table, with components in 0..255 as stored; the constructor copies
    /// them unchanged.
    /// </summary>
    private class WbLut
    {
      public int r;
      public int g;
      public int b;
      public WbLut(int _r, int _g, int _b)
      {
        r = _r; g = _g; b = _b;
      }
    }
    /// <summary>
    /// Static lookup rows in ascending kelvin order, starting at MinLUTColorTemperature with one
    /// row per IncLUTColorTemperature step. Both LUTindex and GetColorTemperatureKelvin depend on
    /// that spacing and order. Adding, removing or reordering rows changes which colour and kelvin
    /// value each factor maps to.
    /// </summary>
    private static WbLut[] wbLutTable = new WbLut[] {
        new WbLut(255, 56, 1),    // 1000
        new WbLut(255, 71, 1),    // 1100
        new WbLut(255, 83, 1),    // 1200
        new WbLut(255, 93, 1),    // 1300
        new WbLut(255, 101, 1),   // 1400
        new WbLut(255, 109, 1),   // 1500
        new WbLut(255, 115, 1),   // 1600
        new WbLut(255, 121, 1),   // 1700
        new WbLut(255, 126, 1),   // 1800
        new WbLut(255, 131, 1),   // 1900
        new WbLut(255, 137, 18),  // 2000
        new WbLut(255, 142, 33),  // 2100
        new WbLut(255, 147, 44),  // 2200
        new WbLut(255, 152, 54),  // 2300
        new WbLut(255, 157, 63),  // 2400
        new WbLut(255, 161, 72),  // 2500
        new WbLut(255, 165, 79),  // 2600
        new WbLut(255, 169, 87),  // 2700
        new WbLut(255, 173, 94),  // 2800
        new WbLut(255, 177, 101), // 2900
        new WbLut(255, 180, 107), // 3000
        new WbLut(255, 184, 114), // 3100
        new WbLut(255, 187, 120), // 3200
        new WbLut(255, 190, 126), // 3300
        new WbLut(255, 193, 132), // 3400
        new WbLut(255, 196, 137), // 3500
        new WbLut(255, 199, 143), // 3600
        new WbLut(255, 201, 148), // 3700
        new WbLut(255, 204, 153), // 3800
        new WbLut(255, 206, 159), // 3900
        new WbLut(255, 209, 163), // 4000
        new WbLut(255, 211, 168), // 4100
        new WbLut(255, 213, 173), // 4200
        new WbLut(255, 215, 177), // 4300
        new WbLut(255, 217, 182), // 4400
        new WbLut(255, 219, 186), // 4500
        new WbLut(255, 221, 190), // 4600
        new WbLut(255, 223, 194), // 4700
        new WbLut(255, 225, 198), // 4800
        new WbLut(255, 227, 202), // 4900
        new WbLut(255, 228, 206), // 5000
        new WbLut(255, 230, 210), // 5100
        new WbLut(255, 232, 213), // 5200
        new WbLut(255, 233, 217), // 5300
        new WbLut(255, 235, 220), // 5400
        new WbLut(255, 236, 224), // 5500
        new WbLut(255, 238, 227), // 5600
        new WbLut(255, 239, 230), // 5700
        new WbLut(255, 240, 233), // 5800
        new WbLut(255, 242, 236), // 5900
        new WbLut(255, 243, 239), // 6000
        new WbLut(255, 244, 242), // 6100
        new WbLut(255, 245, 245), // 6200
        new WbLut(255, 246, 248), // 6300
        new WbLut(255, 248, 251), // 6400
        new WbLut(255, 249, 253), // 6500
        new WbLut(254, 249, 255), // 6600
        new WbLut(252, 247, 255), // 6700
        new WbLut(249, 246, 255), // 6800
        new WbLut(247, 245, 255), // 6900
        new WbLut(245, 243, 255), // 7000
        new WbLut(243, 242, 255), // 7100
        new WbLut(240, 241, 255), // 7200
        new WbLut(239, 240, 255), // 7300
        new WbLut(237, 239, 255), // 7400
        new WbLut(235, 238, 255), // 7500
        new WbLut(233, 237, 255), // 7600
        new WbLut(231, 236, 255), // 7700
        new WbLut(230, 235, 255), // 7800
        new WbLut(228, 234, 255), // 7900
        new WbLut(227, 233, 255), // 8000
        new WbLut(225, 232, 255), // 8100
        new WbLut(224, 231, 255), // 8200
        new WbLut(222, 230, 255), // 8300
        new WbLut(221, 230, 255), // 8400
        new WbLut(220, 229, 255), // 8500
        new WbLut(218, 228, 255), // 8600
        new WbLut(217, 227, 255), // 8700
        new WbLut(216, 227, 255), // 8800
        new WbLut(215, 226, 255), // 8900
        new WbLut(214, 225, 255), // 9000
        new WbLut(212, 225, 255), // 9100
        new WbLut(211, 224, 255), // 9200
        new WbLut(210, 223, 255), // 9300
        new WbLut(209, 223, 255), // 9400
        new WbLut(208, 222, 255), // 9500
        new WbLut(207, 221, 255), // 9600
        new WbLut(207, 221, 255), // 9700
        new WbLut(206, 220, 255), // 9800
        new WbLut(205, 220, 255), // 9900
        new WbLut(204, 219, 255), // 10000
        new WbLut(203, 219, 255), // 10100
        new WbLut(202, 218, 255), // 10200
        new WbLut(201, 218, 255), // 10300
        new WbLut(201, 217, 255), // 10400
        new WbLut(200, 217, 255), // 10500
        new WbLut(199, 216, 255), // 10600
        new WbLut(199, 216, 255), // 10700
        new WbLut(198, 216, 255), // 10800
        new WbLut(197, 215, 255), // 10900
        new WbLut(196, 215, 255), // 11000
        new WbLut(196, 214, 255), // 11100
        new WbLut(195, 214, 255), // 11200
        new WbLut(195, 214, 255), // 11300
        new WbLut(194, 213, 255), // 11400
        new WbLut(193, 213, 255), // 11500
        new WbLut(193, 212, 255), // 11600
        new WbLut(192, 212, 255), // 11700
        new WbLut(192, 212, 255), // 11800
        new WbLut(191, 211, 255), // 11900
        new WbLut(191, 211, 255), // 12000
        new WbLut(190, 211, 255), // 12100
        new WbLut(190, 210, 255), // 12200
        new WbLut(189, 210, 255), // 12300
        new WbLut(189, 210, 255), // 12400
        new WbLut(188, 210, 255), // 12500
        new WbLut(188, 209, 255), // 12600
        new WbLut(187, 209, 255), // 12700
        new WbLut(187, 209, 255), // 12800
        new WbLut(186, 208, 255), // 12900
        new WbLut(186, 208, 255), // 13000
        new WbLut(185, 208, 255), // 13100
        new WbLut(185, 208, 255), // 13200
        new WbLut(185, 207, 255), // 13300
        new WbLut(184, 207, 255), // 13400
        new WbLut(184, 207, 255), // 13500
        new WbLut(183, 207, 255), // 13600
        new WbLut(183, 206, 255), // 13700
        new WbLut(183, 206, 255), // 13800
        new WbLut(182, 206, 255), // 13900
        new WbLut(182, 206, 255), // 14000
        new WbLut(182, 205, 255), // 14100
        new WbLut(181, 205, 255), // 14200
        new WbLut(181, 205, 255), // 14300
        new WbLut(181, 205, 255), // 14400
        new WbLut(180, 205, 255), // 14500
        new WbLut(180, 204, 255), // 14600
        new WbLut(180, 204, 255), // 14700
        new WbLut(179, 204, 255), // 14800
        new WbLut(179, 204, 255), // 14900
        new WbLut(179, 204, 255), // 15000
        new WbLut(178, 203, 255), // 15100
        new WbLut(178, 203, 255), // 15200
        new WbLut(178, 203, 255), // 15300
        new WbLut(178, 203, 255), // 15400
        new WbLut(177, 203, 255), // 15500
        new WbLut(177, 202, 255), // 15600
        new WbLut(177, 202, 255), // 15700
        new WbLut(177, 202, 255), // 15800
        new WbLut(176, 202, 255), // 15900
        new WbLut(176, 202, 255), // 16000
        new WbLut(176, 202, 255), // 16100
        new WbLut(175, 201, 255), // 16200
        new WbLut(175, 201, 255), // 16300
        new WbLut(175, 201, 255), // 16400
        new WbLut(175, 201, 255), // 16500
        new WbLut(175, 201, 255), // 16600
        new WbLut(174, 201, 255), // 16700
        new WbLut(174, 201, 255), // 16800
        new WbLut(174, 200, 255), // 16900
        new WbLut(174, 200, 255), // 17000
        new WbLut(173, 200, 255), // 17100
        new WbLut(173, 200, 255), // 17200
        new WbLut(173, 200, 255), // 17300
        new WbLut(173, 200, 255), // 17400
        new WbLut(173, 200, 255), // 17500
        new WbLut(172, 199, 255), // 17600
        new WbLut(172, 199, 255), // 17700
        new WbLut(172, 199, 255), // 17800
        new WbLut(172, 199, 255), // 17900
        new WbLut(172, 199, 255), // 18000
        new WbLut(171, 199, 255), // 18100
        new WbLut(171, 199, 255), // 18200
        new WbLut(171, 199, 255), // 18300
        new WbLut(171, 198, 255), // 18400
        new WbLut(171, 198, 255), // 18500
        new WbLut(170, 198, 255), // 18600
        new WbLut(170, 198, 255), // 18700
        new WbLut(170, 198, 255), // 18800
        new WbLut(170, 198, 255), // 18900
        new WbLut(170, 198, 255), // 19000
        new WbLut(170, 198, 255), // 19100
        new WbLut(169, 198, 255), // 19200
        new WbLut(169, 197, 255), // 19300
        new WbLut(169, 197, 255), // 19400
        new WbLut(169, 197, 255), // 19500
        new WbLut(169, 197, 255), // 19600
        new WbLut(169, 197, 255), // 19700
        new WbLut(169, 197, 255), // 19800
        new WbLut(168, 197, 255), // 19900
        new WbLut(168, 197, 255), // 20000
        new WbLut(168, 197, 255), // 20100
        new WbLut(168, 197, 255), // 20200
        new WbLut(168, 196, 255), // 20300
        new WbLut(168, 196, 255), // 20400
        new WbLut(168, 196, 255), // 20500
        new WbLut(167, 196, 255), // 20600
        new WbLut(167, 196, 255), // 20700
        new WbLut(167, 196, 255), // 20800
        new WbLut(167, 196, 255), // 20900
        new WbLut(167, 196, 255), // 21000
        new WbLut(167, 196, 255), // 21100
        new WbLut(167, 196, 255), // 21200
        new WbLut(166, 196, 255), // 21300
        new WbLut(166, 195, 255), // 21400
        new WbLut(166, 195, 255), // 21500
        new WbLut(166, 195, 255), // 21600
        new WbLut(166, 195, 255), // 21700
        new WbLut(166, 195, 255), // 21800
        new WbLut(166, 195, 255), // 21900
        new WbLut(166, 195, 255), // 22000
        new WbLut(165, 195, 255), // 22100
        new WbLut(165, 195, 255), // 22200
        new WbLut(165, 195, 255), // 22300
        new WbLut(165, 195, 255), // 22400
        new WbLut(165, 195, 255), // 22500
        new WbLut(165, 195, 255), // 22600
        new WbLut(165, 194, 255), // 22700
        new WbLut(165, 194, 255), // 22800
        new WbLut(165, 194, 255), // 22900
        new WbLut(164, 194, 255), // 23000
        new WbLut(164, 194, 255), // 23100
        new WbLut(164, 194, 255), // 23200
        new WbLut(164, 194, 255), // 23300
        new WbLut(164, 194, 255), // 23400
        new WbLut(164, 194, 255), // 23500
        new WbLut(164, 194, 255), // 23600
        new WbLut(164, 194, 255), // 23700
        new WbLut(164, 194, 255), // 23800
        new WbLut(164, 194, 255), // 23900
        new WbLut(163, 194, 255), // 24000
        new WbLut(163, 194, 255), // 24100
        new WbLut(163, 193, 255), // 24200
        new WbLut(163, 193, 255), // 24300
        new WbLut(163, 193, 255), // 24400
        new WbLut(163, 193, 255), // 24500
        new WbLut(163, 193, 255), // 24600
        new WbLut(163, 193, 255), // 24700
        new WbLut(163, 193, 255), // 24800
        new WbLut(163, 193, 255), // 24900
        new WbLut(163, 193, 255), // 25000
        new WbLut(162, 193, 255), // 25100
        new WbLut(162, 193, 255), // 25200
        new WbLut(162, 193, 255), // 25300
        new WbLut(162, 193, 255), // 25400
        new WbLut(162, 193, 255), // 25500
        new WbLut(162, 193, 255), // 25600
        new WbLut(162, 193, 255), // 25700
        new WbLut(162, 193, 255), // 25800
        new WbLut(162, 192, 255), // 25900
        new WbLut(162, 192, 255), // 26000
        new WbLut(162, 192, 255), // 26100
        new WbLut(162, 192, 255), // 26200
        new WbLut(162, 192, 255), // 26300
        new WbLut(161, 192, 255), // 26400
        new WbLut(161, 192, 255), // 26500
        new WbLut(161, 192, 255), // 26600
        new WbLut(161, 192, 255), // 26700
        new WbLut(161, 192, 255), // 26800
        new WbLut(161, 192, 255), // 26900
        new WbLut(161, 192, 255), // 27000
        new WbLut(161, 192, 255), // 27100
        new WbLut(161, 192, 255), // 27200
        new WbLut(161, 192, 255), // 27300
        new WbLut(161, 192, 255), // 27400
        new WbLut(161, 192, 255), // 27500
        new WbLut(161, 192, 255), // 27600
        new WbLut(161, 192, 255), // 27700
        new WbLut(160, 192, 255), // 27800
        new WbLut(160, 192, 255), // 27900
        new WbLut(160, 191, 255), // 28000
        new WbLut(160, 191, 255), // 28100
        new WbLut(160, 191, 255), // 28200
        new WbLut(160, 191, 255), // 28300
        new WbLut(160, 191, 255), // 28400
        new WbLut(160, 191, 255), // 28500
        new WbLut(160, 191, 255), // 28600
        new WbLut(160, 191, 255), // 28700
        new WbLut(160, 191, 255), // 28800
        new WbLut(160, 191, 255), // 28900
        new WbLut(160, 191, 255), // 29000
        new WbLut(160, 191, 255), // 29100
        new WbLut(160, 191, 255), // 29200
        new WbLut(159, 191, 255), // 29300
        new WbLut(159, 191, 255), // 29400
        new WbLut(159, 191, 255), // 29500
        new WbLut(159, 191, 255), // 29600
        new WbLut(159, 191, 255), // 29700
        new WbLut(159, 191, 255), // 29800
        new WbLut(159, 191, 255), // 29900
        new WbLut(159, 191, 255), // 30000
        new WbLut(159, 191, 255), // 30100
        new WbLut(159, 191, 255), // 30200
        new WbLut(159, 191, 255), // 30300
        new WbLut(159, 190, 255), // 30400
        new WbLut(159, 190, 255), // 30500
        new WbLut(159, 190, 255), // 30600
        new WbLut(159, 190, 255), // 30700
        new WbLut(159, 190, 255), // 30800
        new WbLut(159, 190, 255), // 30900
        new WbLut(159, 190, 255), // 31000
        new WbLut(158, 190, 255), // 31100
        new WbLut(158, 190, 255), // 31200
        new WbLut(158, 190, 255), // 31300
        new WbLut(158, 190, 255), // 31400
        new WbLut(158, 190, 255), // 31500
        new WbLut(158, 190, 255), // 31600
        new WbLut(158, 190, 255), // 31700
        new WbLut(158, 190, 255), // 31800
        new WbLut(158, 190, 255), // 31900
        new WbLut(158, 190, 255), // 32000
        new WbLut(158, 190, 255), // 32100
        new WbLut(158, 190, 255), // 32200
        new WbLut(158, 190, 255), // 32300
        new WbLut(158, 190, 255), // 32400
        new WbLut(158, 190, 255), // 32500
        new WbLut(158, 190, 255), // 32600
        new WbLut(158, 190, 255), // 32700
        new WbLut(158, 190, 255), // 32800
        new WbLut(158, 190, 255), // 32900
        new WbLut(158, 190, 255), // 33000
        new WbLut(158, 190, 255), // 33100
        new WbLut(157, 190, 255), // 33200
        new WbLut(157, 190, 255), // 33300
        new WbLut(157, 189, 255), // 33400
        new WbLut(157, 189, 255), // 33500
        new WbLut(157, 189, 255), // 33600
        new WbLut(157, 189, 255), // 33700
        new WbLut(157, 189, 255), // 33800
        new WbLut(157, 189, 255), // 33900
        new WbLut(157, 189, 255), // 34000
        new WbLut(157, 189, 255), // 34100
        new WbLut(157, 189, 255), // 34200
        new WbLut(157, 189, 255), // 34300
        new WbLut(157, 189, 255), // 34400
        new WbLut(157, 189, 255), // 34500
        new WbLut(157, 189, 255), // 34600
        new WbLut(157, 189, 255), // 34700
        new WbLut(157, 189, 255), // 34800
        new WbLut(157, 189, 255), // 34900
        new WbLut(157, 189, 255), // 35000
        new WbLut(157, 189, 255), // 35100
        new WbLut(157, 189, 255), // 35200
        new WbLut(157, 189, 255), // 35300
        new WbLut(157, 189, 255), // 35400
        new WbLut(157, 189, 255), // 35500
        new WbLut(156, 189, 255), // 35600
        new WbLut(156, 189, 255), // 35700
        new WbLut(156, 189, 255), // 35800
        new WbLut(156, 189, 255), // 35900
        new WbLut(156, 189, 255), // 36000
        new WbLut(156, 189, 255), // 36100
        new WbLut(156, 189, 255), // 36200
        new WbLut(156, 189, 255), // 36300
        new WbLut(156, 189, 255), // 36400
        new WbLut(156, 189, 255), // 36500
        new WbLut(156, 189, 255), // 36600
        new WbLut(156, 189, 255), // 36700
        new WbLut(156, 189, 255), // 36800
        new WbLut(156, 189, 255), // 36900
        new WbLut(156, 189, 255), // 37000
        new WbLut(156, 189, 255), // 37100
        new WbLut(156, 188, 255), // 37200
        new WbLut(156, 188, 255), // 37300
        new WbLut(156, 188, 255), // 37400
        new WbLut(156, 188, 255), // 37500
        new WbLut(156, 188, 255), // 37600
        new WbLut(156, 188, 255), // 37700
        new WbLut(156, 188, 255), // 37800
        new WbLut(156, 188, 255), // 37900
        new WbLut(156, 188, 255), // 38000
        new WbLut(156, 188, 255), // 38100
        new WbLut(156, 188, 255), // 38200
        new WbLut(156, 188, 255), // 38300
        new WbLut(155, 188, 255), // 38400
        new WbLut(155, 188, 255), // 38500
        new WbLut(155, 188, 255), // 38600
        new WbLut(155, 188, 255), // 38700
        new WbLut(155, 188, 255), // 38800
        new WbLut(155, 188, 255), // 38900
        new WbLut(155, 188, 255), // 39000
        new WbLut(155, 188, 255), // 39100
        new WbLut(155, 188, 255), // 39200
        new WbLut(155, 188, 255), // 39300
        new WbLut(155, 188, 255), // 39400
        new WbLut(155, 188, 255), // 39500
        new WbLut(155, 188, 255), // 39600
        new WbLut(155, 188, 255), // 39700
        new WbLut(155, 188, 255), // 39800
        new WbLut(155, 188, 255), // 39900
        new WbLut(155, 188, 255), // 40000
    };
  }
}

using System;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using VReveal.Performance;
using VReveal.Tools.Processing;

namespace VReveal
{
    /// <summary>
    /// CudeDevice.
    /// </summary>
    public class CudeDevice
    {
        /// <summary>The memory.</summary>
        public int Memory;
        /// <summary>Zero-based index of the device.</summary>
        public int Index;
        /// <summary>Returns a String that represents the current VReveal.CudeDevice.</summary>
        /// <returns>A String that represents the current VReveal.CudeDevice.</returns>
        public override string ToString()
        {
            // Display text for lists, for example a device with Memory 512 shows its name followed
            // by " (512MB)".
            return Name + " (" + Memory + "MB)";
        }
        /// <summary>The name.</summary>
        public string Name = "";

        /// <summary>Initializes a new instance of the CudeDevice class.</summary>
        public CudeDevice()
        {
        }

    }
}

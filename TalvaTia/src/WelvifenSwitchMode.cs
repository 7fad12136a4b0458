/*
 * Lists the switch value kinds; Bool comes first, so it is the default (0).
 */
using System.Windows.Forms;

namespace TalvaTia
{
    public enum WelvifenSwitchMode { Bool, Int, Float }    
}

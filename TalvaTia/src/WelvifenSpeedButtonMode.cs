/*
 * Lists three speed-button modes; CheckBox comes first, so it is the default (0).
 */
using System.Windows.Forms;

namespace TalvaTia
{
    public enum WelvifenSpeedButtonMode { CheckBox, RadioButton, Independent }
}

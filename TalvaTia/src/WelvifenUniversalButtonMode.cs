/*
 * Lists three universal-button behaviours; Button comes first, so it is the default (0).
 */
using System.Windows.Forms;

namespace TalvaTia
{
    public enum WelvifenUniversalButtonMode { Button, CheckBox, RadioButton }
}

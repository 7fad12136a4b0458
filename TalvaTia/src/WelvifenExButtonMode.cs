/*
 * Lists four extended-button modes; Normal comes first, so it is the default (0).
 */
using System.Windows.Forms;

namespace TalvaTia
{
    public enum WelvifenExButtonMode { Normal, Disabled, Basic, Advanced }
}

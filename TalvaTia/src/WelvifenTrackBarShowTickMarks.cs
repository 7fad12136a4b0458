/*
 * Lists the choices for when tick marks are shown; NoTickMarks is the default (0).
 */
using System.Windows.Forms;
using System.Security.Permissions;

namespace TalvaTia
{
    public enum WelvifenTrackBarShowTickMarks { NoTickMarks, OnTickFrequency, OnLockingValue, OnDefaultValue };    
}

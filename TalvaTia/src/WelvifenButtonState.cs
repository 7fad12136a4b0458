/*
 * Names button states with fixed values; DownOver's 3 equals Down (1) plus Over (2).
 */
using System.Windows.Forms;

namespace TalvaTia
{   
    public enum WelvifenButtonState { Normal = 0, Down = 1, Over = 2, DownOver = 3, Hood = 4 }    
}

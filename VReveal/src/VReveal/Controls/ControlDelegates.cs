/*
 * Delegate types for supplying button parameters and reporting integer state changes.
 */
using System.Collections.Generic;

namespace VReveal.Controls
{
    public delegate List<ButtonParam> CreateButtonsDelegate();

    public delegate void StateChangedDelegate(object sender, int newState);
}

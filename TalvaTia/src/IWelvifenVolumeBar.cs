/*
 * Declares what a volume bar control exposes: an integer Value with Minimum and Maximum, a Mute
 * flag, images for its empty, full, knob and mute looks, and change events with matching On
 * methods.
 */
using System;
using System.Drawing;

namespace TalvaTia
{
    internal interface IWelvifenVolumeBar
    {
        event EventHandler MuteChanged;
        event EventHandler VolumeChanged;

        void OnMuteChanged();
        void OnVolumeChanged();

        int Maximum { get; set; }
        int Minimum { get; set; }
        int Value { get; set; }
        Image ImageEmpty { get; set; }
        Image ImageFull { get; set; }
        Image ImageKnob { get; set; }
        Image ImageMuteOn { get; set; }
        Image ImageMuteOff { get; set; }

        bool Mute { get; set; }
    }
}

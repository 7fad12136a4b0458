/*
 * Event data pairing a ProcessingStatus with an error message, both stored as given in public
 * fields.
 */
using System;
using static DraneNia.Core.Common;

namespace DraneNia.Player
{
    public class ReprocessErrorEventArgs : EventArgs
    {
        public ProcessingStatus status;
        public string error;

        public ReprocessErrorEventArgs(ProcessingStatus st, string er)
        {
            status = st;
            error = er;
        }
    }
}

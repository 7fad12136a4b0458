/*
 * Exception for feed errors; the model throws it and the presenter catches it.
 */
using System;

namespace AldeZo
{
    class RssException:Exception
    {
        public RssException(String message)
            : base(message) { }
    }
}

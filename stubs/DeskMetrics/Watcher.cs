// Stand-in for the DeskMetrics usage-statistics SDK (DeskMetrics.Watcher), an analytics web service
// that cannot be reached here. It keeps the session's state (ApplicationVersion) and what was
// tracked (CustomData, Events as "category/name" or "category/name/value") and sends nothing.
using System.Collections.Generic;

namespace DeskMetrics
{
    public class Watcher
    {
        public string ApplicationVersion { get; set; }
        public readonly Dictionary<string, string> CustomData = new Dictionary<string, string>();
        public readonly List<string> Events = new List<string>();

        public void Start(string applicationId, string applicationVersion)
        {
            ApplicationVersion = applicationVersion;
        }

        public void Stop()
        {
        }

        public void TrackEvent(string eventCategory, string eventName)
        {
            Events.Add(eventCategory + "/" + eventName);
        }

        public void TrackEventValue(string eventCategory, string eventName, string eventValue)
        {
            Events.Add(eventCategory + "/" + eventName + "/" + eventValue);
        }

        public void TrackCustomData(string name, string value)
        {
            CustomData[name] = value;
        }
    }
}

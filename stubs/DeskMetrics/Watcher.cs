// Stand-in for the DeskMetrics usage-statistics SDK (DeskMetrics.Watcher), an analytics web service
// that cannot be reached here. It keeps the session state the callers read (ApplicationVersion)
// and sends nothing.
namespace DeskMetrics
{
    public class Watcher
    {
        public string ApplicationVersion { get; set; }

        public void Start(string applicationId, string applicationVersion)
        {
            ApplicationVersion = applicationVersion;
        }

        public void Stop()
        {
        }

        public void TrackEvent(string eventCategory, string eventName)
        {
        }

        public void TrackEventValue(string eventCategory, string eventName, string eventValue)
        {
        }

        public void TrackCustomData(string name, string value)
        {
        }
    }
}

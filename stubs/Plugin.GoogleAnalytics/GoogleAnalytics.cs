// Stand-in for the Plugin.GoogleAnalytics analytics service, which NuGet does not serve here.
// Nothing is sent anywhere: each event is written as one line.
using System;

namespace Plugin.GoogleAnalytics
{
    public class GoogleAnalytics
    {
        public static GoogleAnalytics Current { get; } = new GoogleAnalytics();

        public Tracker Tracker { get; } = new Tracker();
    }

    public class Tracker
    {
        public void SendEvent(string category, string action)
        {
            Console.WriteLine("GoogleAnalytics: " + category + " / " + action);
        }
    }
}

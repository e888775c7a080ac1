// Stand-in for the analytics client (GoogleAnalyticsTracker.Simple), an outside service that no
// registry here serves: it takes the calls the main program makes and sends nothing.
using System.Threading.Tasks;

namespace GoogleAnalyticsTracker.Simple
{
    public class SimpleTracker
    {
        public SimpleTracker(string trackingAccount, string trackingDomain)
        {
        }

        public Task TrackEventAsync(string category, string action, string label)
        {
            return Task.FromResult(0);
        }

        public Task TrackScreenviewAsync(string appName, string appId, string appVersion, string appInstallerId, string screenName)
        {
            return Task.FromResult(0);
        }
    }
}

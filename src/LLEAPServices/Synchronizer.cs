/*
 * Counts nested requests to ignore network changes in one static counter; IgnoreNetworkChange is
 * true while the count is above zero, and StopIgnoreNetworkChange never takes it below zero.
 */
namespace LLEAPServices
{
    public class Synchronizer
    {
        static int ignoreNetworkChangeCount = 0;
        public static bool IgnoreNetworkChange
        {
            get { return ignoreNetworkChangeCount > 0; } // Must be explicitly resumed
        }

        public static void StartIgnoreNetworkChange()
        {
            ignoreNetworkChangeCount++;
        }

        public static void StopIgnoreNetworkChange()
        {
            if (ignoreNetworkChangeCount > 0)
                ignoreNetworkChangeCount--;
        }
    }
}

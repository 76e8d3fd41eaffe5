using System;
using System.Threading;

namespace WindowGrid
{
    public static class MutexHelper
    {
        public static bool Lock(Mutex mutex, TimeSpan timeout, bool exitContext)
        {
            try
            {
                return mutex.WaitOne(timeout, exitContext);
            }
            catch (AbandonedMutexException)
            {
                // Its owner ended without releasing it, so it now belongs to this thread.
                return true;
            }
        }

        public static void Unlock(Mutex mutex)
        {
            try
            {
                mutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // This thread does not hold it.
            }
        }
    }
}

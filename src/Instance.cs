/*
 * Holds one process-wide SingleInstance guard, named after the entry assembly's GUID. Initialize
 * runs its check only once, and Uninitialize releases it.
 */
using System.Windows;

namespace WindowGrid
{
    public static class Instance
    {
        private static SingleInstance m_SingleInstance = null;

        public static bool Initialize(InstanceAction action = InstanceAction.KillOther)
        {
            //This should fail for anything after the initial
            if (m_SingleInstance == null)
            {
                SingleInstance temp = new SingleInstance(This.GUID);

                // A guard whose check fails is not kept, so a later call builds and checks a new
                // one.
                if (temp.InstanceCheck(action))
                    m_SingleInstance = temp;

                return m_SingleInstance != null;
            }

            return true;
        }

        public static void Uninitialize()
        {
            Helper.Dispose(ref m_SingleInstance);
        }
    }
}

using System;
using System.Windows.Forms;

namespace MasonryWall.MWall
{
    /// <summary>
    /// Startup hardware-lock check, reached through the lazily created Instance singleton.
    /// </summary>
    public class HardLock
    {
        private static HardLock _HardLock;

        public void HardWareLock()
        {
        }

        /// <summary>
        /// Initializes the lock once per process, tracked by the GlobalData flag. The process exits
        /// with code 0 if the check fails.
        /// </summary>
        public void FindHardLock()
        {
            try
            {
                if (GlobalData.IsFindHardLockCheck == false)
                {
                    InitializeHardwareLock();
                    GlobalData.IsFindHardLockCheck = true;
                }

                if (IsHardwareLock() == false)
                {
                    Environment.Exit(0);
                }                
            }
            catch (Exception ex)
            {
                // Exceptions from initialization or the check go to the shared handler rather than
                // ending the process.
                GlobalData._ExceptionHandler.Message(ex, true);
            }
        }
        

        public void InitializeHardwareLock()
        {
            ////You can put any Initialization function that you need for the hardwarelock.
        }

        /// <summary>
        /// Always returns true, so FindHardLock never exits.
        /// </summary>
        public bool IsHardwareLock()
        {
            ////You can call any functions that you need to check wether the Hardwarelock is live or not,
            ////for both client/server versions.
            ////Should return true if hardwarelock works, false if it failed
            return true;
        }

        /// <summary>
        /// Lazy creation with no locking; the first access should happen on one thread.
        /// </summary>
        public static HardLock Instance
        {
            get
            {
                if (_HardLock == null)
                    _HardLock = new HardLock();
                return _HardLock;
            }
        }        

        private static HardLock SetInstance { set { _HardLock = value; } }
    }
   
}

/*
 * Entry point that checks the application license through a native call and records the outcome
 * and an optional startup document path as static state on MWallDocument. It then creates and runs
 * the WPF application.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.InteropServices;
using MasonryWall.MWall;
namespace MasonryWall
{
    class MWEnt
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment, so Main must carry STAThread.
        /// </summary>
        [STAThread]
        [DebuggerNonUserCode]
        public static void Main(string[] args)
        {
            string startupPath = string.Empty;
            // Only the first argument is used, as the startup document path; with no arguments the
            // path stays empty.
            if (args.Length > 0)
                startupPath = Convert.ToString(args[0]);

            int _CheckAppLicense = SoftwareLocking.CheckAppLicense(63);

            // A result of 1 ends Main before the application is created, 2 sets the
            // evaluation-without-authorization flag, and any other value clears it.
            if (_CheckAppLicense == 1)
            {
                return;
            }
            else if (_CheckAppLicense == 2)
            {
                MWallDocument.m_bExecutingInEvalTimePeriodAndNotAuthorized = true;
            }
            else
            {
                MWallDocument.m_bExecutingInEvalTimePeriodAndNotAuthorized = false;
            }
           
            MWallDocument.m_StartUpDoc = startupPath;
            App app = new App();
            app.InitializeComponent();
            app.Run();

        }
    }
}

public class SoftwareLocking
{
    /// <summary>
    /// Check for license key for license code of this execuable
    /// </summary>
    /// <param name="code">License code</param>
    [DllImport("DCCLock.dll", EntryPoint = "?CheckAppLicense@@YAHH@Z", CharSet = CharSet.None, ExactSpelling = false)]
    public static extern int CheckAppLicense(int code);
}

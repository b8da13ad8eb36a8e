using System;
using System.Runtime.InteropServices;

namespace CyvoRix
{
    // The program's link to Windows' Driver Install Frameworks API
    public class DIFxAPI
    {
        // EventType: 0 success, 1 info, 2 warning, 3 error; Error: a Win32 error code
        public delegate void DIFLOGCALLBACK(int EventType, int Error, string EventDescription, IntPtr CallbackContext);

        [DllImport("DIFxAPI.dll")]
        public static extern void SetDifxLogCallback(DIFLOGCALLBACK LogCallback, IntPtr CallbackContext);

        // returns a Win32 error code
        [DllImport("DIFxAPI.dll")]
        public static extern int DriverPackageInstall(string DriverPackageInfPath, int Flags, IntPtr pInstallerInfo, out bool pNeedReboot);

        // kept so that it is not collected while DIFxAPI holds it
        private static DIFLOGCALLBACK logCallback;

        public static void initializeInstaller()
        {
            // Stored in the field before registering, so the delegate DIFxAPI calls stays
            // reachable.
            logCallback = new DIFLOGCALLBACK(LogCallback);
            // Must run before DriverPackageInstall, or its log messages are not printed.
            SetDifxLogCallback(logCallback, IntPtr.Zero);
        }

        private static void LogCallback(int EventType, int Error, string EventDescription, IntPtr CallbackContext)
        {
            // EventType and Error are ignored, so errors print like any other message.
            Console.WriteLine(EventDescription);
        }
    }
}

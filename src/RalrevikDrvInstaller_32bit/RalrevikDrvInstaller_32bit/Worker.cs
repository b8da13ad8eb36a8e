/*
 * Installs the drivers\sundtekmtv.inf package, resolved against the current working folder,
 * through DIFxAPI, and stores 0 for success or 1 for any error code.
 */
using System;
using System.IO;

namespace CyvoRix
{
    public class Worker
    {
        public int returnValue;

        public void ThreadEntryPoint()
        {
            bool needReboot;
            // DIFxAPI wants a fully qualified path
            if (DIFxAPI.DriverPackageInstall(Path.GetFullPath("drivers\\sundtekmtv.inf"), 0, IntPtr.Zero, out needReboot) == 0)
                returnValue = 0;
            else
                returnValue = 1;
        }
    }
}

using System;

namespace TORMETO.BaseFramework
{
    /// <summary>OS の版を調べます。</summary>
    public static class OperationSystemExtension
    {
        /// <summary>Windows 2000（NT 5.0）以降の Windows なら true。</summary>
        public static bool IsWindows2000OrLater(OperatingSystem os)
        {
            return os.Platform == PlatformID.Win32NT && 5 <= os.Version.Major;
        }
    }
}

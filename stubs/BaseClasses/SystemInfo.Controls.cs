// Stand-in for Obvoto.BaseClasses.SystemInfo (maker's framework library, not served): facts about
// the system, read from the .NET environment. Partial: the other members stand in SystemInfo.cs.
using System;

namespace Obvoto.BaseClasses
{
    public static partial class SystemInfo
    {
        public static bool IsWindows8OrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
        }

        public static bool IsWindows8_1OrHigher()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 3);
        }

        public static int GetNumLogicalProcessors()
        {
            return Environment.ProcessorCount;
        }
    }
}

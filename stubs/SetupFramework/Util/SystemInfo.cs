// Stand-in for the setup framework's system helpers: ports, the OS version, local paths,
// drives and the controls of a page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Cyleno.Setup.Common.Exceptions;

namespace Cyleno.Setup.Common.Util
{
    public static class PortChecker
    {
        /// <summary>
        /// Throws unless the text is a whole number from 1 to 65535 that no TCP listener on this
        /// machine holds.
        /// </summary>
        public static void Check(string text)
        {
            int port;
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
            {
                throw new InvalidPortException("{0} must be a number from 1 to 65535.");
            }

            if (IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(endPoint => endPoint.Port == port))
            {
                throw new InvalidPortException("{0} is already in use by another program. Specify another port.");
            }
        }
    }

    /// <summary>
    /// Only the versions that setup compares; any system that isn't Windows counts as newer.
    /// </summary>
    public enum WindowsVersion
    {
        Older,
        Windows2008R2,
        Newer
    }

    public static class GeneralUtilProvider
    {
        public static WindowsVersion GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                return WindowsVersion.Newer;
            }

            int compared = new Version(os.Version.Major, os.Version.Minor).CompareTo(new Version(6, 1));
            return compared < 0 ? WindowsVersion.Older : compared == 0 ? WindowsVersion.Windows2008R2 : WindowsVersion.Newer;
        }

        /// <summary>
        /// False for UNC paths and for paths on a network drive.
        /// </summary>
        public static bool IsPathLocal(string path)
        {
            if (path.StartsWith(@"\\") || path.StartsWith("//"))
            {
                return false;
            }

            string fullPath = Path.GetFullPath(path);
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(driveInfo => fullPath.StartsWith(driveInfo.Name, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(driveInfo => driveInfo.Name.Length)
                .FirstOrDefault();
            return drive == null || drive.DriveType != DriveType.Network;
        }

        public static List<Control> GetControllsOfType(Control control, Type type)
        {
            var found = new List<Control>();
            foreach (Control child in control.Controls)
            {
                if (type.IsInstanceOfType(child))
                {
                    found.Add(child);
                }
                found.AddRange(GetControllsOfType(child, type));
            }
            return found;
        }
    }

    public static class PathEx
    {
        /// <summary>
        /// The relative path, written with backslashes, under the root of the ready fixed drive
        /// with the most free space.
        /// </summary>
        public static string CreatePathOnDriveWithMaxFreeSpace(string relativePath)
        {
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(driveInfo => driveInfo.IsReady && driveInfo.DriveType == DriveType.Fixed)
                .OrderByDescending(driveInfo => driveInfo.AvailableFreeSpace)
                .First();
            return Path.Combine(drive.RootDirectory.FullName, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }

    public static class ObjectExtensions
    {
        public static string ToStringSafe(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}

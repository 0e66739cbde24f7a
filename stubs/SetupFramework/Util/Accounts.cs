// Stand-in for the setup framework's account helpers. The Windows account database can't be
// had: here the local accounts are the operating system's users (/etc/passwd), named
// MACHINE\name. Services are read from the registry, where Windows keeps them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    public static class UserAccountRetriever
    {
        public static List<string> GetValidResolvedAccounts()
        {
            return File.ReadAllLines("/etc/passwd")
                .Select(line => line.Split(':')[0])
                .Where(name => name.Length > 0 && !name.StartsWith("#"))
                .Select(name => Environment.MachineName + "\\" + name)
                .ToList();
        }
    }

    public static class VmAccountHelper
    {
        /// <summary>
        /// MACHINE\name for a local account typed with or without MACHINE\ or .\; "" when there
        /// is none.
        /// </summary>
        public static string LookupAccount(string accountName)
        {
            string name = accountName;
            int separator = name.IndexOf('\\');
            if (separator >= 0)
            {
                string domain = name.Substring(0, separator);
                if (domain != "." && !domain.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
                name = name.Substring(separator + 1);
            }

            string qualified = Environment.MachineName + "\\" + name;
            return UserAccountRetriever.GetValidResolvedAccounts()
                .FirstOrDefault(account => account.Equals(qualified, StringComparison.OrdinalIgnoreCase)) ?? string.Empty;
        }
    }

    public enum AccountType
    {
        LocalSystem,
        Custom
    }

    public class UserAccount
    {
        private readonly string m_name;

        public UserAccount(string name)
        {
            m_name = name;
        }

        public bool IsValid
        {
            get { return !string.IsNullOrEmpty(m_name); }
        }

        public AccountType AccountType
        {
            get { return string.Equals(m_name, "LocalSystem", StringComparison.OrdinalIgnoreCase) ? AccountType.LocalSystem : AccountType.Custom; }
        }

        public override string ToString()
        {
            return m_name ?? string.Empty;
        }
    }

    public static class ServiceManager
    {
        /// <summary>
        /// The account that an installed service runs under: HKLM\SYSTEM\CurrentControlSet\Services\
        /// &lt;service&gt;, value ObjectName. Not valid when the service isn't there.
        /// </summary>
        public static UserAccount GetServiceStartupName(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
            {
                return new UserAccount(key == null ? null : key.GetValue("ObjectName") as string);
            }
        }
    }
}

// Stand-in for the setup framework's property and settings stores: the installer properties that
// a plug-in hands to the host, and the settings that the host and the plug-in share.
using System;
using System.Collections.Generic;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// Installer properties, strings by name. A name never set reads as "".
    /// </summary>
    public class VmPropertyHandler
    {
        private readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();

        public void Add(string name, string value)
        {
            m_properties[name] = value;
        }

        public string Get(string name)
        {
            string value;
            return m_properties.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }

        public bool CheckValue(string name, string value)
        {
            return string.Equals(Get(name), value, StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Setup settings, objects by name.
    /// </summary>
    public class VmSettingsHandler
    {
        private readonly Dictionary<string, object> m_settings = new Dictionary<string, object>();

        public void Add(string name, object value)
        {
            m_settings[name] = value;
        }

        public string GetString(string name)
        {
            object value;
            return m_settings.TryGetValue(name, out value) && value != null ? value.ToString() : string.Empty;
        }

        public bool CheckStringObject(string name, string text)
        {
            object value;
            return m_settings.TryGetValue(name, out value) && value is string && (string)value == text;
        }
    }
}

// Replacement for the product's configuration store (CRMIMODULELib, a COM server not to be had
// here). Options, password storage and update options are kept in plain "name=value" files in one
// folder: the one the environment variable CRMIMODULE_FOLDER names, else the working folder.
// Secrets are kept there as plain text.
using System;
using System.Collections.Generic;
using System.IO;
using Stubs;

namespace CRMIMODULELib
{
    internal static class ConfigStore
    {
        public static String PathOf(String fileName)
        {
            String folder = Environment.GetEnvironmentVariable("CRMIMODULE_FOLDER");
            return Path.Combine(String.IsNullOrEmpty(folder) ? Environment.CurrentDirectory : folder, fileName);
        }
    }

    /// <summary>
    /// The options of one snapshot. Each set is written at once, so connections that overlap never
    /// undo one another's writes; a value never set reads as "" or 0.
    /// </summary>
    public class OptionConfig
    {
        private String m_strFile;

        public void ConnectToSnapshot(String name)
        {
            m_strFile = ConfigStore.PathOf("options" + name + ".txt");
        }

        public void DisconnectSnapshot()
        {
            m_strFile = null;
        }

        public void GetString(String name, out String value)
        {
            if (!KeyValueFile.Read(m_strFile).TryGetValue(name, out value))
            {
                value = "";
            }
        }

        public void SetString(String name, String value)
        {
            Dictionary<String, String> values = KeyValueFile.Read(m_strFile);
            values[name] = value;
            KeyValueFile.Write(m_strFile, values);
        }

        public void GetInteger(String name, out int value)
        {
            String text;
            GetString(name, out text);
            int.TryParse(text, out value);
        }

        public void SetInteger(String name, int value)
        {
            SetString(name, value.ToString());
        }
    }

    /// <summary>
    /// The secrets of one storage type, each under its token, and the logon type. Changes are
    /// kept when SaveUpdates is called.
    /// </summary>
    public class PasswordStorageConfig
    {
        private Dictionary<String, String> m_values = new Dictionary<String, String>();

        private static String FileOf(String typeGuid)
        {
            return ConfigStore.PathOf("passwords-" + typeGuid + ".txt");
        }

        public void Connect(String typeGuid)
        {
            m_values = KeyValueFile.Read(FileOf(typeGuid));
        }

        public void SaveUpdates(String typeGuid)
        {
            KeyValueFile.Write(FileOf(typeGuid), m_values);
        }

        public void Get(String token, out String secret)
        {
            if (!m_values.TryGetValue("Secret." + token, out secret))
            {
                secret = "";
            }
        }

        public void Modify(String token, String secret)
        {
            m_values["Secret." + token] = secret;
        }

        public int LogonType
        {
            get
            {
                String text;
                int logonType;
                m_values.TryGetValue("LogonType", out text);
                int.TryParse(text, out logonType);
                return logonType;
            }
            set
            {
                m_values["LogonType"] = value.ToString();
            }
        }
    }

    /// <summary>
    /// The product's update options, read from updateoptions.txt in the store's folder.
    /// </summary>
    public class InternalConfig
    {
        public void GetUpdateOption(String name, out String value)
        {
            if (!KeyValueFile.Read(ConfigStore.PathOf("updateoptions.txt")).TryGetValue(name, out value))
            {
                value = "";
            }
        }
    }
}

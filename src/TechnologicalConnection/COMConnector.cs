/*
 * Reads settings from the executable's own configuration file, which is opened once on first use
 * and kept in a static field, and exposes them as paths, the connection string and the server
 * type. The PIS object is created lazily from a data file path resolved against the application's
 * base folder and is then reused. Setup lets the user edit the connection string in a dialog and
 * writes it back only when it changed.
 */
using System;
using System.Configuration;
using System.IO;
using LanrinixPower;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public static class COMConnector
    {
        private static IPowerInfoSystem pis;
        private static Configuration config;

        public static IPowerInfoSystem PIS
        {
            get
            {
                if (pis == null)
                    pis = new PowerInfoSystem(FullPath(Setting("PisDataFile")));
                return pis;
            }
        }

        public static string TemplatePath
        {
            get { return FullPath(Setting("TemplatePath")).TrimEnd('\\', '/'); }
        }

        public static string ConnectionString
        {
            get { return Setting("ConnectionString"); }
        }

        public static string ServerType
        {
            get { return Setting("ServerType"); }
        }

        public static bool Setup()
        {
            string connStr;
            using (ConString.frm_connect frm = new ConString.frm_connect(ConnectionString))
            {
                frm.ShowDialog();
                connStr = frm.ConnStr;
            }
            if (connStr == ConnectionString)
                return false;
            // Relies on the ConnectionString read above having already opened config.
            config.AppSettings.Settings["ConnectionString"].Value = connStr;
            config.Save(ConfigurationSaveMode.Modified);
            return true;
        }

        private static string Setting(string key)
        {
            if (config == null)
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationElement setting = config.AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }

        private static string FullPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path ?? "");
        }
    }
}

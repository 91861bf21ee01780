/*
 * Starts the desktop program. A /backup argument runs only the backup form. Otherwise StartInit
 * opens the database repository and loads the current login's user, settings and owner
 * organization, then the main form runs, and the settings are saved when it closes. This state is
 * shared through static properties, and ObjectChange passes notices raised by OnObjectChange to
 * its subscribers.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TechnologicalConnection.Tests")]

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public static class Program
    {
        private static readonly Logger log = new Logger();
        /// <summary>
        /// Makes repeat StartInit calls do nothing, so no second trace listener or repository is
        /// created.
        /// </summary>
        private static bool started;

        public static Logger TCLog { get { return log; } }
        public static User CurrentUser { get; private set; }
        public static XmlDocument CurrentUserSettings { get; private set; }
        public static Repository InfoPowerRepository { get; private set; }
        public static Organization OwnerOrganization { get; private set; }

        public static event ObjectChangeHandler ObjectChange;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Matched case-insensitively anywhere in args; this path loads no repository or user
            // and saves no settings.
            if (Array.Exists(args, a => string.Equals(a, "/backup", StringComparison.OrdinalIgnoreCase)))
            {
                Application.Run(new BackUpMainForm());
                return;
            }
            StartInit();
            Application.Run(new MainForm());
            SaveUserSettings();
        }

        public static void StartInit()
        {
            if (started)
                return;
            started = true;
            string logFile = Path.Combine(Path.GetTempPath(), "TechnologicalConnection.log");
            // Trace output, including every Logger message, goes to this file in the temp folder
            // and is flushed after each write.
            Trace.Listeners.Add(new TextWriterTraceListener(logFile));
            Trace.AutoFlush = true;

            InfoPowerRepository = new Repository(COMConnector.ConnectionString, COMConnector.ServerType);
            InfoPowerRepository.Open();
            TCLog.Log("Подключено к базе: " + InfoPowerRepository.Session.Connection.Database, LogLevel.Debug);

            LoadUser(Environment.UserName);

            int ownerId;
            // A missing or non-integer setting leaves OwnerOrganization null, and so does an id
            // that matches no row.
            if (int.TryParse(ConfigurationManager.AppSettings["OwnerOrganizationID"], out ownerId))
                OwnerOrganization = InfoPowerRepository.Session.Get<Organization>(ownerId);
        }

        internal static void LoadUser(string login)
        {
            CurrentUser = InfoPowerRepository.Session.QueryOver<User>().Where(u => u.Login == login).SingleOrDefault();
            CurrentUserSettings = CurrentUser == null ? null : Utils.GetXmlDocumentFromBytes(CurrentUser.Settings);
            // When no user matched or the settings came back null, a fresh document with an empty
            // settings root is used, so CurrentUserSettings is never null after LoadUser returns.
            if (CurrentUserSettings == null)
            {
                CurrentUserSettings = new XmlDocument();
                CurrentUserSettings.AppendChild(CurrentUserSettings.CreateElement("settings"));
            }
        }

        public static void OnObjectChange(Actions action, int id, object obj, Control source)
        {
            if (ObjectChange != null)
                ObjectChange(action, id, obj, source);
        }

        private static void SaveUserSettings()
        {
            // Settings for an unknown login are kept only for the session.
            if (CurrentUser == null)
                return;
            CurrentUser.Settings = Utils.GetBytesFromXML(CurrentUserSettings);
            // If Update or Commit throws, disposing the uncommitted transaction rolls it back.
            using (NHibernate.ITransaction t = InfoPowerRepository.Session.BeginTransaction())
            {
                InfoPowerRepository.Session.Update(CurrentUser);
                t.Commit();
            }
        }
    }
}

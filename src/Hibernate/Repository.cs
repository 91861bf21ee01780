/*
 * Wraps NHibernate setup for PostgreSQL. The constructor fixes the dialect and driver, and Open
 * builds the session factory from mappings in this assembly, then opens a main Session. Open must
 * run before any other member. The transaction methods act on the main Session, GetSession opens
 * independent sessions, and GetStatelessSession hands out one shared stateless session.
 */
using System;
using NHibernate;
using NHibernate.Cfg;

namespace Lanrinix.InfoPower.Hibernate
{
    public class Repository
    {
        private readonly string connectionString;
        private readonly string dialect;
        private readonly string driver;
        private IStatelessSession statelessSession;

        public Repository(string connectionString, string serverType)
        {
            // Any other server type, null included, throws here. The comparison ignores case, so
            // "postgresql" is accepted.
            if (!string.Equals(serverType, "PostgreSQL", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Неподдерживаемый тип сервера: " + serverType);

            this.connectionString = connectionString;
            dialect = typeof(NHibernate.Dialect.PostgreSQL83Dialect).AssemblyQualifiedName;
            driver = typeof(NHibernate.Driver.NpgsqlDriver).AssemblyQualifiedName;
        }

        public ISession Session { get; private set; }

        public ISessionFactory SessionFactory { get; private set; }

        public void Open()
        {
            Configuration configuration = new Configuration();
            configuration.SetProperty(NHibernate.Cfg.Environment.Dialect, dialect);
            configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, driver);
            configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
            // Mapping resources are read from the assembly that holds Repository.
            configuration.AddAssembly(typeof(Repository).Assembly);

            SessionFactory = configuration.BuildSessionFactory();
            Session = SessionFactory.OpenSession();
        }

        public ISession GetSession()
        {
            // Each call opens a new session that belongs to the caller and is separate from
            // Session.
            return SessionFactory.OpenSession();
        }

        public IStatelessSession GetStatelessSession()
        {
            // Opened on first use, then the same instance is returned to every caller.
            if (statelessSession == null)
                statelessSession = SessionFactory.OpenStatelessSession();
            return statelessSession;
        }

        public void BeginTransaction()
        {
            Session.BeginTransaction();
        }

        public void CommitTransaction()
        {
            // Commits the transaction that BeginTransaction started on the main Session.
            Session.Transaction.Commit();
        }

        public void RollbackTransaction()
        {
            Session.Transaction.Rollback();
            // Clearing drops every object the session tracks, so changes from the rolled-back work
            // are not flushed later.
            Session.Clear();
        }
    }
}

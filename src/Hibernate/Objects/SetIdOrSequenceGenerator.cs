/*
 * NHibernate id generator that keeps an id already set on the entity and otherwise takes the next
 * sequence value. When it keeps a preset id, it first moves the sequence forward to at least that
 * id, so later generated ids do not repeat it.
 */
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using NHibernate.Id;
using NHibernate.SqlCommand;
using NHibernate.SqlTypes;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class SetIdOrSequenceGenerator : SequenceGenerator
    {
        public override object Generate(ISessionImplementor session, object obj)
        {
            int setId = GetSetId(session, obj);
            // Zero, or an id that is not an int, means nothing was preset.
            if (setId == 0)
                return base.Generate(session, obj);

            DbCommand cmd = session.Batcher.PrepareCommand(CommandType.Text, GetAdvanceSql(setId), SqlTypeFactory.NoTypes);
            try
            {
                session.Batcher.ExecuteNonQuery(cmd);
            }
            finally
            {
                // Closes the command even when execution throws.
                session.Batcher.CloseCommand(cmd, null);
            }
            return setId;
        }

        private static int GetSetId(ISessionImplementor session, object obj)
        {
            object id = session.GetEntityPersister(null, obj).GetIdentifier(obj);
            return id is int ? (int)id : 0;
        }

        private SqlString GetAdvanceSql(int setId)
        {
            // PostgreSQL setval combined with greatest never lowers the sequence: a preset id of
            // 50 with last value 80 leaves 80, while a preset id of 120 moves the sequence to 120.
            return new SqlString("select setval('" + SequenceName + "', greatest(" + setId + ", (select last_value from " + SequenceName + ")))");
        }
    }
}

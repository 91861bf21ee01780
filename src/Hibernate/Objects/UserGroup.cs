/*
 * User group identified by UserGroupID, holding its AccessRights.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class UserGroup
    {
        public virtual int UserGroupID { get; set; }

        public virtual AccessRights AccessRights { get; set; }
    }
}

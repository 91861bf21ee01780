/*
 * Source of maximum power; Spec, with value 1, is the only member.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum PmaxSource
    {
        Spec = 1
    }
}

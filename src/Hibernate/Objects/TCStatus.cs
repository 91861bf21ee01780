/*
 * Enumerates status values with fixed numbers; All is zero and no member has the value 7.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum TCStatus
    {
        All = 0,
        Start = 1,
        NoEndDate = 2,
        NoTU = 3,
        NoContract = 4,
        Hurrying = 5,
        Over = 6,
        Old = 8
    }
}

/*
 * Value kinds of a work parameter, numbered 1 through 7.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum TCWorkParamType
    {
        String = 1,
        Int = 2,
        Float = 3,
        Bool = 4,
        Date = 5,
        Dict = 6,
        Obj = 7
    }
}

/*
 * Cost part selector; Sum is 0 and so is the enum's default value.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum TCWorkTypeCostPart
    {
        Sum = 0,
        Material = 1,
        Mechanical = 2
    }
}

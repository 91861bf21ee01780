/*
 * Kind of optional contract, either addition or conversion, numbered from 1.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum OptionalContractType
    {
        Addition = 1,
        Conversion = 2
    }
}

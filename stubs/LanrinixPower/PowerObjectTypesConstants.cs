// Stand-in for the InfoPower host's COM server (LanrinixPower): the kinds of network objects.
namespace LanrinixPower
{
    public enum PowerObjectTypesConstants
    {
        poNone = 0,
        poSubstation = 1,
        poTransformerSubstation = 2,
        poDistributionPoint = 3,
        poLine = 4
    }
}

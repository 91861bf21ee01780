// Stand-in for the InfoPower host's COM server (LanrinixPower): the host dictionaries the program opens.
namespace LanrinixPower
{
    public enum PowerDictionaryConstants
    {
        WorkTypeID
    }
}

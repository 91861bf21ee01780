// Stand-in for the InfoPower host's COM server (LanrinixPower): a network object of the host.
namespace LanrinixPower
{
    public interface IPowerObject
    {
        string Name { get; }

        object get_Properties(string name);
    }
}

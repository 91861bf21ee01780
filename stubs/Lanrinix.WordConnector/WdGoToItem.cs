// Stand-in for the maker's Word wrapper (Lanrinix.WordConnector): the Word constant the program uses.
namespace Lanrinix.WordConnector.Consts
{
    public enum WdGoToItem
    {
        wdGoToLine = 3
    }
}

// Stand-in for the InfoPower host's COM server (LanrinixPower): the host interface the program calls.
namespace LanrinixPower
{
    public interface IPowerInfoSystem
    {
        double GetFloatConst(string name);

        void EditDictionaries(PowerDictionaryConstants dictionary);

        void EditDictionariesEx(PowerDictionaryConstants dictionary, ref int objectId);

        IPowerObject get_ObjectByID(int id);

        int SelectObjectIDInventEx(PowerObjectTypesConstants type, string caption, bool a, bool b);
    }
}

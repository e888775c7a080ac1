// Stand-in for the launcher's hidden string table (UpdateLauncher.StringTable). Its data is not in
// the source: Get returns a placeholder made from the number, never the text.
namespace UpdateLauncher
{
    public static class StringTable
    {
        public static string Get(int _index)
        {
            return "StringTable.Get(" + _index + ")";
        }
    }
}

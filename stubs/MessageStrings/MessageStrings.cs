// Stand-in for the main program's hidden string table. Its data is not in the source, so each
// number gives a placeholder made from the number itself, never the text; every number gives a
// different placeholder, because the program keys dictionaries by them.
namespace AboutBox
{
    public static class MessageStrings
    {
        public static string Get(int _id)
        {
            return "MessageStrings.Get(" + _id + ")";
        }
    }
}

// Stand-in for the hidden-string store. The strings' data is not part of this code, so every
// accessor returns the placeholder "<string" + id + ">", the form the code's own unresolved literals take.
namespace LiteralTable
{
    public static class StringResources
    {
        public static string GetString(int id) => "<string" + id + ">";
    }
}

namespace Resources
{
    public static class StringTable
    {
        public static string Get(int id) => LiteralTable.StringResources.GetString(id);
    }
}

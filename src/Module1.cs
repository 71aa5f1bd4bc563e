/*
 * Stand-in for the string hiding: SERT hands back the literal it is given, unchanged.
 */
namespace Obsalin
{
    public static class Module1
    {
        public static string SERT(string literal, int key) => literal;
    }
}

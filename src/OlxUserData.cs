/*
 * The user record inside OlxUser, named as in the site's JSON.
 */
namespace Obsalin
{
    public class OlxUserData
    {
        public string name { get; set; }
    }
}

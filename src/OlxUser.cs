/*
 * Wraps the user record from an account lookup under a single data property.
 */
namespace Obsalin
{
    public class OlxUser
    {
        public OlxUserData data { get; set; }
    }
}

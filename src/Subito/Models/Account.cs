/*
 * One account of the site as the host stores it: its id, code, name and the scraper's settings.
 */
namespace Obsalin.Subito.Models
{
    public class Account
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public AppSettings Settings { get; set; }
    }
}

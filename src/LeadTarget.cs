/*
 * One ad found on a search page, to be opened later in the run.
 */
namespace Obsalin
{
    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }
}

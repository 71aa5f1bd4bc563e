/*
 * The working form: holds one account's session and runs the scraping on the site, signing in,
 * reading search pages into targets and each target's ad into a lead. Closing it stops a run.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Subito.Models;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// Runs one account's scraping job against the site's JSON API and keeps all of its state in
    /// the AppSession built from the account. Start lets only one run go at a time. Run may sign in
    /// first. It then pages through search results into Session.Targets and fetches each target's
    /// ad, which it inserts, updates or ignores as a lead. Every request passes through Send, which
    /// throws once the form is disposed, so closing the form ends a run at its next request. Step
    /// records each stage for the template form to display.
    /// </summary>
    public class FrmSubitoIt : Form
    {
        /// <summary>
        /// The site's address; a stand-in of the site sets it to its own.
        /// </summary>
        public static string BaseUrl = "https://www.subito.it";
        const int PageSize = 5;
        /// <summary>
        /// Static, so every account's form sends through one client; BaseUrl is read per request,
        /// so a change applies to later requests.
        /// </summary>
        static readonly HttpClient Http = new HttpClient();
        static readonly Random Rnd = new Random();

        public readonly AppSession Session;

        public FrmSubitoIt(Account account, Form frmMenu)
        {
            Owner = frmMenu;
            Session = new AppSession(account.Code, account.Name, account.Settings);
        }

        /// <summary>
        /// Starts one run and returns its Task; does nothing while a run goes on.
        /// </summary>
        public Task Start()
        {
            if (Session.IsProcessing) return Task.CompletedTask;
            // Set before Run starts, so a second Start sees the run; Run's finally clears it after
            // a normal end, refusal, error or stop.
            Session.IsProcessing = true;
            return Run();
        }

        /// <summary>
        /// Results and ListIds are kept, so a later run still counts ads collected earlier as
        /// updates.
        /// </summary>
        public void ResetCount() => Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;

        async Task Run()
        {
            var cfg = Session.Cfg;
            try
            {
                if (!string.IsNullOrEmpty(cfg.Username))
                {
                    Step("Login " + cfg.Username);
                    var body = JsonConvert.SerializeObject(new { username = cfg.Username, password = cfg.Password });
                    var res = await Send(HttpMethod.Post, "/v1/users/login", new StringContent(body, Encoding.UTF8, "application/json"));
                    // A 401 ends the run with only the refusal logged; any other failing status
                    // makes Read throw into the general catch.
                    if (res.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Step("Login refused for " + cfg.Username);
                        return;
                    }
                    Step("Logged in as " + JsonConvert.DeserializeObject<OlxUser>(await Read(res)).data.name);
                }
                // Targets are rebuilt each run, while Results and ListIds carry over from earlier
                // runs.
                Session.Targets.Clear();
                // Stops once TargetLimit targets are gathered or a page is empty; a limit of zero
                // requests no page.
                for (Session.Page = 1; Session.Targets.Count < Session.TargetLimit; Session.Page++)
                {
                    Step("Page " + Session.Page);
                    // With PageSize 5, page 3 asks for start=10&lim=5, the 11th to 15th matches.
                    var path = "/v1/search/items?q=" + Uri.EscapeDataString(Session.SearchKeyword) + "&c=" + Uri.EscapeDataString(Session.Category)
                        + "&start=" + (Session.Page - 1) * PageSize + "&lim=" + PageSize;
                    var ads = JObject.Parse(await (Session.Page == 1
                        ? Get(path, cfg.IntervalListMin, cfg.IntervalListMax)
                        : Get(path, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax)))["ads"];
                    if (!ads.Any()) break;
                    // Take trims a page to the shortfall: with a limit of 3, page 1's five ads
                    // give three targets and the loop ends.
                    foreach (var ad in ads.Take(Session.TargetLimit - Session.Targets.Count))
                        Session.Targets.Add(new LeadTarget { Id = (string)ad["urn"], Url = (string)ad["url"] });
                }
                foreach (var target in Session.Targets)
                {
                    Step("Ad " + target.Id);
                    var ad = JObject.Parse(await Get("/v1/ads/" + target.Id, cfg.IntervalDetailMin, cfg.IntervalDetailMax));
                    var lead = new Lead
                    {
                        Id = (string)ad["urn"], Title = (string)ad["subject"], Url = (string)ad["url"], Town = (string)ad["town"],
                        Name = (string)ad["advertiser"]?["name"], Phone = (string)ad["advertiser"]?["phone"]
                    };
                    // && binds tighter than ||, so an ad is ignored when it needs a phone and has
                    // none, or when its phone starts with a set prefix; a missing phone never
                    // matches a prefix.
                    if (cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(lead.Phone)
                        || !string.IsNullOrEmpty(cfg.FilterPhoneInitial) && (lead.Phone ?? "").StartsWith(cfg.FilterPhoneInitial))
                        Session.JmlIgnored++;
                    else if (Session.ListIds.Contains(lead.Id))
                    {
                        // Each id entered ListIds together with its lead, so FindIndex finds it;
                        // the newer copy keeps the old one's position.
                        Session.Results[Session.Results.FindIndex(r => r.Id == lead.Id)] = lead;
                        Session.JmlUpdate++;
                    }
                    else
                    {
                        Session.Results.Add(lead);
                        Session.ListIds.Add(lead.Id);
                        Session.JmlInsert++;
                    }
                }
                Step("Done: " + Session.Targets.Count + " ads");
            }
            catch (OperationCanceledException) when (IsDisposed)
            {
                // Other cancellations, such as a client timeout, fall to the general catch and are
                // logged as errors.
                Step("Stopped");
            }
            catch (Exception ex)
            {
                Step("Error: " + ex.Message);
            }
            finally
            {
                Session.IsProcessing = false;
            }
        }

        void Step(string message)
        {
            Session.LastProcess = message;
            Session.Logs.Add(new Log { Time = DateTime.Now, Message = message });
        }

        /// <summary>
        /// Waits a random whole number of seconds from min to max, then reads path.
        /// </summary>
        async Task<string> Get(string path, int min, int max)
        {
            // Next excludes its upper bound, hence max + 1: min 2 and max 5 wait 2 to 5 whole
            // seconds.
            await Task.Delay(Rnd.Next(min, max + 1) * 1000);
            return await Read(await Send(HttpMethod.Get, path, null));
        }

        /// <summary>
        /// Sends one request, unless the form is closed, which stops the run.
        /// </summary>
        async Task<HttpResponseMessage> Send(HttpMethod method, string path, HttpContent content)
        {
            // Checked only here, so a close during a delay takes effect when that delay ends.
            if (IsDisposed) throw new OperationCanceledException();
            return await Http.SendAsync(new HttpRequestMessage(method, BaseUrl + path) { Content = content });
        }

        static Task<string> Read(HttpResponseMessage res) => res.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
    }
}

/*
 * The plug-in's jobs, run as the host runs them: through AppPlugin, against the site stand-in.
 */
using Obsalin.Host;
using Obsalin.Subito.Models;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>
    /// Drives AppPlugin as the host does against one shared local site. Each run uses zero wait
    /// intervals and pumps WinForms messages until the session stops processing. Results, counters
    /// and logs are then checked.
    /// </summary>
    public class PluginTests
    {
        static readonly string SiteUrl = new Site("site.json").Url;

        public PluginTests()
        {
            // xUnit builds a new instance per test, so this restores the address a test may have
            // changed.
            FrmSubitoIt.BaseUrl = SiteUrl;
        }

        static AppPlugin Plugin(string keyword, Action<AppSettings> set = null)
        {
            // Zero intervals make each Get wait no time, so runs finish quickly.
            var settings = new AppSettings
            {
                IntervalListMin = 0, IntervalListMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0,
                IntervalDetailMin = 0, IntervalDetailMax = 0
            };
            set?.Invoke(settings);
            var plugin = new AppPlugin(new Account { Id = 7, Code = "SUBITO", Name = "Mario", Settings = settings }, new Form());
            plugin.FrmPlugin.Session.SearchKeyword = keyword;
            return plugin;
        }

        /// <summary>
        /// DoEvents lets queued WinForms messages run while waiting; after 30 seconds it gives up
        /// and leaves the caller's assertions to fail.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static AppSession Run(AppPlugin plugin)
        {
            var session = plugin.FrmPlugin.Session;
            plugin.Start();
            Pump(() => !session.IsProcessing);
            Assert.False(session.IsProcessing);
            return session;
        }

        static string Ids(AppSession session) => string.Join(" ", session.Results.Select(l => l.Id));

        [Fact]
        public void HostBuildsThePluginForAnAccount()
        {
            IPlugin2 plugin = new AppPlugin(new Account { Id = 7, Code = "SUBITO", Settings = new AppSettings() }, new Form());
            // Expects the name to join Code and Id with ツ.
            Assert.Equal("SUBITOツ7", plugin.Name());
            Assert.Same(((AppPlugin)plugin).FrmTemplate, plugin.PluginForm());
        }

        [Fact]
        public void KeywordTypedInTheTemplateIsTheOneSearched()
        {
            var plugin = Plugin("");
            // Setting Text fires TextChanged, which writes the keyword into the session that the
            // run searches.
            plugin.FrmTemplate.TxtKeyword.Text = "casco";
            Assert.Equal("1003", Ids(Run(plugin)));
        }

        [Fact]
        public void RunCollectsMatchingAdsOverPagesAndASecondRunUpdates()
        {
            var plugin = Plugin("BICI");
            // Run calls Start again during this run, which exercises the guard: the second call
            // returns at once.
            plugin.Start();
            var session = Run(plugin);
            Assert.Equal("1001 1002 1003 1004 1005 1006", Ids(session));
            Assert.Equal((6, 0), (session.JmlInsert, session.JmlUpdate));
            // Every id is already in ListIds, so all six count as updates; inserts stay at 6
            // because nothing reset them.
            Run(plugin);
            Assert.Equal("1001 1002 1003 1004 1005 1006", Ids(session));
            Assert.Equal((6, 6), (session.JmlInsert, session.JmlUpdate));
        }

        [Fact]
        public void TargetLimitAndCategoryNarrowTheSearch()
        {
            var plugin = Plugin("bici");
            var session = plugin.FrmPlugin.Session;
            session.TargetLimit = 3;
            Run(plugin);
            // Results carry over, so the category run's ads join the first run's three, and
            // updated ones keep their places.
            session.Category = "casa";
            Assert.Equal("1001 1002 1003 1006", Ids(Run(plugin)));
        }

        [Theory]
        [InlineData(true, "", "1001 1003 1004 1005")]
        [InlineData(false, "333", "1002 1003 1005 1006")]
        public void IgnoreRulesLeaveAdsOut(bool onlyWithPhone, string phoneInitial, string kept)
        {
            var session = Run(Plugin("bici", s => { s.IsSaveOnlyHasPhone = onlyWithPhone; s.FilterPhoneInitial = phoneInitial; }));
            Assert.Equal(kept, Ids(session));
            // Each rule set leaves out two of the six ads.
            Assert.Equal(2, session.JmlIgnored);
        }

        [Theory]
        [InlineData("rossi1", "Logged in as Mario Rossi", 6)]
        [InlineData("wrong", "Login refused for mario", 0)]
        public void SignInGatesTheRun(string password, string logged, int leads)
        {
            var session = Run(Plugin("bici", s => { s.Username = "mario"; s.Password = password; }));
            Assert.Contains(session.Logs, l => l.Message == logged);
            Assert.Equal(leads, session.Results.Count);
        }

        [Fact]
        public void SiteErrorIsLoggedAndEndsTheRun()
        {
            // Every path then returns 404, so Read throws at the first search page.
            FrmSubitoIt.BaseUrl = SiteUrl + "/missing";
            var session = Run(Plugin("bici"));
            Assert.StartsWith("Error", session.LastProcess);
            Assert.Empty(session.Results);
        }

        [Fact]
        public void ResetCountZeroesTheCounts()
        {
            // With phone-only saving, two runs leave all three counters above zero.
            var plugin = Plugin("bici", s => s.IsSaveOnlyHasPhone = true);
            var session = Run(plugin);
            Run(plugin);
            plugin.ResetCount();
            Assert.Equal((0, 0, 0), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored));
        }

        [Fact]
        public void StopEndsARunBeforeItsNextRequest()
        {
            // A one-second wait before each ad request leaves time to call Stop after the first
            // lead; Run logs "Stopped" only when the form is disposed.
            var plugin = Plugin("bici", s => { s.IntervalDetailMin = 1; s.IntervalDetailMax = 1; });
            var session = plugin.FrmPlugin.Session;
            plugin.Start();
            Pump(() => session.Results.Count > 0);
            plugin.Stop();
            Pump(() => !session.IsProcessing);
            Assert.Equal("1001", Ids(session));
            Assert.Equal("Stopped", session.LastProcess);
        }
    }
}

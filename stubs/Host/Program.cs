/*
 * Stands in for the host program, its part only: starts the site stand-in, reads the account from
 * account.json, creates the plug-in on a menu window with Start, Stop and Reset count, and shows
 * the plug-in's template form.
 */
using Newtonsoft.Json;
using Obsalin.Subito.Models;
using System;
using System.IO;
using System.Windows.Forms;

namespace Obsalin.Host
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            FrmSubitoIt.BaseUrl = new Site(Path.Combine(dir, "site.json")).Url;
            var account = JsonConvert.DeserializeObject<Account>(File.ReadAllText(Path.Combine(dir, "account.json")));
            var menu = new Form { Text = "Menu", Width = 420, Height = 120 };
            IPlugin2 plugin = new AppPlugin(account, menu);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = plugin.Name(), AutoSize = true });
            panel.Controls.Add(Button("Start", () => plugin.Start()));
            panel.Controls.Add(Button("Stop", plugin.Stop));
            panel.Controls.Add(Button("Reset count", plugin.ResetCount));
            menu.Controls.Add(panel);
            menu.Shown += (s, e) => plugin.PluginForm().Show();
            Application.Run(menu);
        }

        static Button Button(string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }
    }
}

/*
 * Bundles one account's working form and the template form built on it, letting the host name,
 * start, stop and reset them through one object.
 */
using Obsalin.Subito.Models;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;
        public readonly FrmTemplate FrmTemplate;
        public readonly FrmSubitoIt FrmPlugin;
        public AppPlugin(Account account, object frmMenu)
        {
            Account = account;
            FrmPlugin = new FrmSubitoIt(account, (Form)frmMenu);
            // Built after FrmPlugin, which it receives.
            FrmTemplate = new FrmTemplate(account, (Form)frmMenu, FrmPlugin);
        }

        /// <summary>
        /// Account code and id, joined by ツ.
        /// </summary>
        public string Name() => Account.Code + "ツ" + Account.Id;

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public void Stop()
        {
            // Stopping closes the working form.
            FrmPlugin.Close();
        }

        public void ResetCount() => FrmPlugin.ResetCount();

        public async Task Start()
        {
            FrmPlugin.Start();
        }
    }
}

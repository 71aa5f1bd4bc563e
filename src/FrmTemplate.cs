/*
 * The template form the host shows for one account: the search to run, written into the working
 * form's session, and the run's status, leads and log, kept current by a timer.
 */
using Obsalin.Subito.Models;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// Template form for one account. It edits the search in the working form's session and shows
    /// that run's status, leads and log. The edit handlers write each change straight into the
    /// session. A timer polls the session twice a second and redraws only when something has
    /// changed.
    /// </summary>
    public class FrmTemplate : Form
    {
        public readonly FrmSubitoIt FrmPlugin;
        public readonly TextBox TxtKeyword = new TextBox();
        public readonly TextBox TxtCategory = new TextBox();
        public readonly NumericUpDown NumTargetLimit = new NumericUpDown { Maximum = 10000 };
        readonly Label LblStatus = new Label { Dock = DockStyle.Top, Height = 24 };
        readonly DataGridView GridResults = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        readonly ListBox LstLogs = new ListBox { Dock = DockStyle.Bottom, Height = 140 };
        /// <summary>
        /// A Forms timer ticks on the UI thread, so RefreshView can touch the controls directly.
        /// </summary>
        readonly Timer TmrRefresh = new Timer { Interval = 500 };

        public FrmTemplate(Account account, Form frmMenu, FrmSubitoIt frmPlugin)
        {
            FrmPlugin = frmPlugin;
            Owner = frmMenu;
            Text = account.Code + " " + account.Name;
            Width = 800;
            Height = 600;
            TxtKeyword.Text = frmPlugin.Session.SearchKeyword;
            TxtCategory.Text = frmPlugin.Session.Category;
            NumTargetLimit.Value = frmPlugin.Session.TargetLimit;
            // A run reads the keyword and category at each page and the limit at each loop check,
            // so edits made during a run affect its later pages.
            TxtKeyword.TextChanged += (s, e) => FrmPlugin.Session.SearchKeyword = TxtKeyword.Text;
            TxtCategory.TextChanged += (s, e) => FrmPlugin.Session.Category = TxtCategory.Text;
            NumTargetLimit.ValueChanged += (s, e) => FrmPlugin.Session.TargetLimit = (int)NumTargetLimit.Value;
            var search = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            search.Controls.AddRange(new Control[]
            {
                new Label { Text = "Keyword", AutoSize = true }, TxtKeyword,
                new Label { Text = "Category", AutoSize = true }, TxtCategory,
                new Label { Text = "Target limit", AutoSize = true }, NumTargetLimit
            });
            // WinForms docks from the end of the collection: the search bar takes the top, the
            // status label sits below it, the log takes the bottom, and the grid fills the rest.
            Controls.AddRange(new Control[] { GridResults, LstLogs, LblStatus, search });
            TmrRefresh.Tick += (s, e) => RefreshView();
            TmrRefresh.Start();
        }

        /// <summary>
        /// Shows the session again, only when its status or log has changed.
        /// </summary>
        void RefreshView()
        {
            var session = FrmPlugin.Session;
            var status = session.LastProcess + " | Insert: " + session.JmlInsert + "  Update: " + session.JmlUpdate + "  Ignored: " + session.JmlIgnored;
            // Every Step adds a log entry and every filed lead changes a counter, so this test
            // still catches each change while sparing a rebind on idle ticks.
            if (status == LblStatus.Text && LstLogs.Items.Count == session.Logs.Count) return;
            LblStatus.Text = status;
            // ToList gives the grid a snapshot, not the list the run keeps adding to.
            GridResults.DataSource = session.Results.ToList();
            LstLogs.DataSource = session.Logs.Select(l => l.Time.ToString("HH:mm:ss ") + l.Message).ToList();
            // Scrolls so the newest log line is visible.
            LstLogs.TopIndex = LstLogs.Items.Count - 1;
        }
    }
}

/*
 * Loads the SyreDor session from its JSON file beside the executable, or starts a new one when no
 * file exists. The session becomes one row keyed by its code, and UpdateCount changes that row's
 * count cell.
 */
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.IO;

namespace Obsalin
{
    // The program's main window: lists the tool's session with its result count and opens the tool.
    public partial class FrmMenu : UIForm
    {
        /// <summary>
        /// Set in the constructor so the static UpdateCount can reach the window; null until one is
        /// built.
        /// </summary>
        static FrmMenu Current;
        AppSession Session;

        public FrmMenu()
        {
            InitializeComponent();
            Current = this;
            var path = SessionPath("SyreDor");
            Session = File.Exists(path)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(path))
                : new AppSession("SyreDor", "SyreDor", new AppSettings());
            // The key is the session code, which UpdateCount looks up; subitem 1 is the Results
            // column.
            ListSessions.Items.Add(Session.Code, Session.Name, 0).SubItems.Add(Session.Results.Count.ToString());
        }

        public static string SessionPath(string code) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code + ".json");

        public static void UpdateCount(string account, string count)
        {
            // An unknown account gives a null item and nothing changes.
            var item = Current?.ListSessions.Items[account];
            if (item != null) item.SubItems[1].Text = count;
        }

        private void BtnOpen_Click(object sender, EventArgs e)
        {
            // Each click opens another tool window on the same session object.
            new FrmSyreDor(Session).Show();
        }
    }
}

/*
 * Drives the tool window for one session. The constructor binds the session's results and logs.
 * The Load handler creates the browser core and DevTools context before enabling Start, and the
 * buttons stop a run or start or continue one. SaveSession writes the whole session as indented
 * JSON to the path FrmMenu gives for its code; the settings dialog's OK triggers it, and so does
 * the 10-second timer while processing. AddLog records to the session list and the on-screen list,
 * and ShowWaiting runs a one-second countdown.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmSyreDor : FrmWithCallBack
    {
        internal AppSession Session;
        internal Browser Browser;
        internal WebView2DevToolsContext Driver;
        readonly List<Log> Logs;
        int WaitingSeconds;

        public FrmSyreDor(AppSession session)
        {
            InitializeComponent();
            Session = session;
            Account = session.Code;
            ToolName = Text = session.Name;
            Browser = new Browser(WebView);
            // Without stored logs a new list is used; SaveSession hands it back to the session.
            Logs = session.Logs ?? new List<Log>();
            // Assigning Datas makes ResultGrid rebuild its rows from this list.
            Result.Datas = session.Results ?? new List<Lead>();
            BtnProses.Text = ButtonLabels.Current.Start;
            BtnOtherOptions.Text = ButtonLabels.Current.Options;
        }

        private async void FrmSyreDor_Load(object sender, EventArgs e)
        {
            // Driver, the URL filters and the Start button all need the core, so they wait for it;
            // until then Start stays disabled as the designer set it.
            await Browser.WebView.EnsureCoreWebView2Async();
            Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
            InitFilterUrls();
            // Continue is shown only when the session has targets.
            BtnContinue.Visible = Session.Targets.Count > 0;
            BtnProses.Enabled = true;
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            // One button serves both ways: it stops a running session and starts one when idle.
            if (Session.IsProcessing) StopScrape(); else RestoreRunningUi();
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            RestoreRunningUi();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmSyreDorSetting(Session))
            {
                frm.ShowDialog(this);
                if (frm.IsOK) SaveSession(false);
            }
        }

        public void GetDetail()
        {
            // The task is discarded, so GetDetail returns at once and ScrapeData's exceptions are
            // not observed here.
            _ = ScrapeData();
        }

        public void StopScrape()
        {
            HideWaiting();
            ApplyIdleState();
            BtnContinue.Visible = Session.Targets.Count > 0;
        }

        public void SaveSession(bool showSuccess)
        {
            Session.SetData(Result.Datas, Logs);
            File.WriteAllText(FrmMenu.SessionPath(Session.Code), JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (showSuccess) ShowSuccessDialog("Session saved.", false);
        }

        public void AddLog(string message, string type, bool debug)
        {
            var log = new Log { Time = DateTime.Now, Type = type, Message = message };
            Logs.Add(log);
            // Add returns the new item's index, so setting TopIndex scrolls the list to the newest
            // line.
            LogList.TopIndex = LogList.Items.Add($"{log.Time:HH:mm:ss} [{type}] {message}");
            if (debug) App.Debug(message, type);
        }

        public void ShowWaiting(int seconds)
        {
            WaitingSeconds = seconds;
            Waiting.Text = $"{seconds} {ButtonLabels.Current.Seconds}";
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // With the 1000 ms interval, ShowWaiting(3) shows 3, then 2, 1 and 0 on three ticks;
            // HideWaiting is called on the tick that reaches 0.
            WaitingSeconds--;
            Waiting.Text = $"{WaitingSeconds} {ButtonLabels.Current.Seconds}";
            if (WaitingSeconds <= 0) HideWaiting();
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            // Ticks every 10 seconds but saves only while the session is processing.
            if (Session.IsProcessing) SaveSession(false);
        }
    }
}

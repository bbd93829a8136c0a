/*
 * Runs FrmSyreDor end to end against local HTML pages. Each test builds a session and saves it
 * where FrmMenu reads sessions, then opens the tool from the menu and presses its buttons on the
 * shared UI thread. Outcomes are checked in the session file the tool writes back, in the tool's
 * progress bar and log, and in the menu's session list. Waiting is done by polling with Ui.Until,
 * except where a stop needs a fixed pause to settle.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class SyreDorTests
    {
        /// <summary>
        /// Writes the HTML to a temp file named after the target and returns its file URI so the
        /// browser can load it; reusing a name overwrites that page.
        /// </summary>
        static string Page(string name, string html)
        {
            var path = Path.Combine(Path.GetTempPath(), name + ".html");
            File.WriteAllText(path, html);
            return new Uri(path).AbsoluteUri;
        }

        // A session whose targets are detail pages with a phone, a seller name and an e-mail.
        static AppSession Session(int interval, params string[] ids)
        {
            // Min and max share one value, so the detail interval has no range to vary in.
            var session = new AppSession("SyreDor", "SyreDor", new AppSettings { IntervalDetailMin = interval, IntervalDetailMax = interval });
            session.Targets.AddRange(ids.Select(id => new LeadTarget { ExtId = id, Name = id, Url = Page(id, "<a href='tel:+15551234567'>+1 555 123 4567</a>"
                + $"<div class='cdw-behavior-seller-name'>Seller {id}</div><a href='mailto:{id}@example.com'>{id}@example.com</a>") }));
            return session;
        }

        // Writes the session file, shows the menu as Program.Main does and opens the tool from it.
        static async Task<(FrmMenu, FrmSyreDor)> Open(AppSession session)
        {
            // The session is saved at the path FrmMenu.SessionPath gives before the menu is
            // created and opened from.
            File.WriteAllText(FrmMenu.SessionPath("SyreDor"), JsonConvert.SerializeObject(session));
            var menu = new FrmMenu();
            menu.Show();
            Ui.Find<Button>(menu, "BtnOpen").PerformClick();
            // Last picks the most recently opened FrmSyreDor, in case earlier ones are still open.
            var tool = Application.OpenForms.OfType<FrmSyreDor>().Last();
            // The tool is not driven until BtnProses is enabled, polled for up to about a minute.
            await Ui.Until(() => Ui.Find<Button>(tool, "BtnProses").Enabled);
            return (menu, tool);
        }

        static async Task CloseCompletionDialog()
        {
            Form dialog = null;
            // The assignment inside the condition keeps the first modal form found, so it can be
            // closed after the wait.
            await Ui.Until(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal)) != null);
            dialog.Close();
        }

        static AppSession Saved() => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(FrmMenu.SessionPath("SyreDor")));

        [Fact]
        public void DetailPassReadsEachPageIntoGridMenuAndSessionFile()
        {
            Ui.Run(async () =>
            {
                var session = Session(0, "a", "b", "dup");
                // This result already holds ExtId dup, so the dup target must not yield a second
                // result.
                session.Results.Add(new Lead { ExtId = "dup" });
                // A phone text that gives a second phone number.
                session.Targets.Add(new LeadTarget { ExtId = "two", Url = Page("two", "<a href='tel:1'>555 1\u74DC555 2</a>") });
                var (menu, tool) = await Open(session);
                Ui.Find<Button>(tool, "BtnProses").PerformClick();
                await CloseCompletionDialog();

                var saved = Saved();
                // The existing result comes first, then new ones in target order, and processed
                // targets are removed from the file.
                Assert.Equal(new[] { "dup", "a", "b", "two" }, saved.Results.Select(x => x.ExtId));
                Assert.Empty(saved.Targets);
                // Index 2 is target b.
                var lead = saved.Results[2];
                Assert.Equal(("Seller b", "+1 555 123 4567", "b@example.com"), (lead.Username, lead.Phone, lead.Email));
                // The menu's first row shows the result count, 4.
                Assert.Equal("4", Ui.Find<ListView>(menu, "ListSessions").Items[0].SubItems[1].Text);
                var bar = Ui.Find<ProgressBar>(tool, "Progres");
                // Maximum 4 is one per target; value 3 equals the three new results a, b and two.
                Assert.Equal((4, 3), (bar.Maximum, bar.Value));
                Assert.Equal("SyreDor has completed the process.", tool.Session.Logs.Last().Message);
                tool.Close();
                menu.Close();
            });
        }

        [Fact]
        public void StopKeepsTheRemainingTargetsAndContinueResumesThem()
        {
            Ui.Run(async () =>
            {
                // An interval of 2 keeps the run slow enough to stop it after the first page.
                var (menu, tool) = await Open(Session(2, "a", "b", "c"));
                var start = Ui.Find<Button>(tool, "BtnProses");
                start.PerformClick();
                await Ui.Until(() => tool.Session.Results.Count == 1);
                // A second click while running is expected to stop the pass.
                start.PerformClick();
                // Gives the stop time to save the file before it is read.
                await Task.Delay(3000);
                Assert.Equal(new[] { "b", "c" }, Saved().Targets.Select(x => x.ExtId));
                Assert.Single(tool.Session.Results);

                Ui.Find<Button>(tool, "BtnContinue").PerformClick();
                await CloseCompletionDialog();
                // Continue picks up b and c after a, so the saved results end in target order.
                Assert.Equal(new[] { "a", "b", "c" }, Saved().Results.Select(x => x.ExtId));
                tool.Close();
                menu.Close();
            });
        }

        [Fact]
        public void RequestsMatchingAFilterUrlAreRefused()
        {
            Ui.Run(async () =>
            {
                var session = Session(0);
                // Filter entries are split by newlines; the first matches nothing, so later
                // entries must still be checked.
                session.Cfg.FilterUrls = "nothing-here" + Environment.NewLine + "blocked";
                var (menu, tool) = await Open(session);
                // The page's file name contains blocked, which matches the second filter entry.
                await tool.Browser.NavigateAndWaitAsync(Page("blocked", "loaded-content"), 30000);
                var body = await tool.Driver.FindElementSafe("body", false);
                // If the request was refused, the page text must not appear in the body.
                Assert.DoesNotContain("loaded-content", await body.EvaluateFunctionAsync<string>("e => e.innerText"));
                tool.Close();
                menu.Close();
            });
        }
    }
}

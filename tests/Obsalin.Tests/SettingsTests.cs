/*
 * Tests the settings dialog and the phone formatter. Each dialog test shows FrmSyreDorSetting on
 * the shared UI thread and makes its edits from the Shown handler. It then closes the dialog with
 * a named button and reads the session's Cfg to see what OK or Cancel left behind. The formatter
 * test calls StringHelper.FormatPhone directly with one fixed format and several initial-digit
 * filters.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class SettingsTests
    {
        // Shows the dialog modally, as the tool's Options button does, and presses the button named after the steps.
        static void Dialog(AppSession session, Action<FrmSyreDorSetting> steps, string button)
        {
            Ui.Run(() =>
            {
                using (var dialog = new FrmSyreDorSetting(session))
                {
                    dialog.Shown += (s, e) => { steps(dialog); Ui.Find<Button>(dialog, button).PerformClick(); };
                    dialog.ShowDialog();
                }
                return Task.CompletedTask;
            });
        }

        static void Type(Control dialog, string box, string text) => Ui.Find<TextBox>(dialog, box).Text = text;

        [Fact]
        public void OkWritesTheEditsBackAndCancelKeepsThem()
        {
            var session = new AppSession("Settings", "Settings", new AppSettings());
            string infoBefore = null, infoAfter = null, password = null;
            Dialog(session, d =>
            {
                infoBefore = Ui.Find<Label>(d, "FilterPhoneInitialInfo").Text;
                // Index 0 is expected to select the (+1) xxx-xxx-xxxx format asserted below.
                Ui.Find<ComboBox>(d, "PhoneFormat").SelectedIndex = 0;
                Type(d, "FilterPhoneInitial", "5,6");
                // Read again after the filter edit, because the label text is expected to change
                // with it.
                infoAfter = Ui.Find<Label>(d, "FilterPhoneInitialInfo").Text;
                Type(d, "Username", "bob");
                Type(d, "Password", "secret");
                Type(d, "IntervalDetailMin", "3");
                // This is a non-numeric entry, and the assertion expects IntervalListMax to come
                // out as 5 on a fresh AppSettings.
                Type(d, "IntervalListMax", "x");
                Type(d, "FilterUrls", "ads");
            }, "btnOK");
            var cfg = session.Cfg;
            Assert.NotEqual(infoBefore, infoAfter);
            Assert.Equal(("(+1) xxx-xxx-xxxx", "5,6", "bob", 3, 5, "ads"),
                (cfg.PhoneFormat, cfg.FilterPhoneInitial, cfg.Username, cfg.IntervalDetailMin, cfg.IntervalListMax, cfg.FilterUrls));
            // The password is stored as something other than the typed text, yet the second dialog
            // is expected to show it as typed.
            Assert.NotEqual("secret", cfg.Password);

            // Cancel must discard the Username edit, so Cfg still holds bob.
            Dialog(session, d => { password = Ui.Find<TextBox>(d, "Password").Text; Type(d, "Username", "eve"); }, "btnCancel");
            Assert.Equal(("secret", "bob"), (password, cfg.Username));
        }

        [Fact]
        public void ResetAndOkRestoreTheDefaults()
        {
            var session = new AppSession("Settings", "Settings", new AppSettings
            {
                PhoneFormat = "(+1) xxx-xxx-xxxx", FilterPhoneInitial = "5", IsSaveOnlyHasPhone = true, IntervalDetailMin = 9, FilterUrls = "ads"
            });
            Dialog(session, d => Ui.Find<Button>(d, "BtnReset").PerformClick(), "btnOK");
            // Comparing the JSON text checks every serialized setting in one assertion, without
            // relying on AppSettings equality.
            Assert.Equal(JsonConvert.SerializeObject(new AppSettings()), JsonConvert.SerializeObject(session.Cfg));
        }

        [Fact]
        public void FormatPhoneDropsCodeAndZerosFiltersInitialsAndFillsTheFormat()
        {
            const string format = "(+1) xxx-xxx-xxxx";
            // The leading +1 country code is dropped and the ten digits fill the ten x slots in
            // order.
            Assert.Equal("(+1) 555-123-4567", StringHelper.FormatPhone("+1 (555) 123 4567", format, ""));
            // Leading zeros are dropped; the first digit 5 is in the filter, which may have a
            // space after each comma.
            Assert.Equal("(+1) 555-123-4567", StringHelper.FormatPhone("00555 123 4567", format, "4, 5"));
            // The first digit 5 is neither 4 nor 6, so the number is rejected as an empty string.
            Assert.Equal("", StringHelper.FormatPhone("555 123 4567", format, "4,6"));
            // Twelve digits go into ten slots, so the extra 89 is appended after the filled
            // format; a null filter rejects nothing.
            Assert.Equal("(+1) 555-123-456789", StringHelper.FormatPhone("5551234567 89", format, null));
            // With an empty format the input comes back unchanged, even though its first digit is
            // not in the filter.
            Assert.Equal("+1 555", StringHelper.FormatPhone("+1 555", "", "4"));
        }
    }
}

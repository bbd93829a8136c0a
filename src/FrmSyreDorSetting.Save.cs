/*
 * Copies the dialog's fields into the session settings when it closes with OK: the username as
 * typed, the password RSA-encrypted, each min and max interval parsed from its box, and the
 * blocked-URL text.
 */
using Obsalin.Shared;
using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmSyreDorSetting : UIEditForm
    {
        // On OK the values that are not written back live go into the settings.
        private void FrmSyreDorSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel, or closing without OK, leaves the settings as they were.
            if (!IsOK) return;
            var cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // An empty box stores an empty password without encrypting; otherwise the Base64
            // cipher text is kept.
            cfg.Password = Password.Text == "" ? "" : Password.Text.EncryptRSA(Module1.SERT("ﮔ箵㰧赪", 1581637817));
            cfg.IntervalListMin = ToInt(IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = ToInt(IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = ToInt(IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = ToInt(IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = ToInt(IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = ToInt(IntervalDetailMax, cfg.IntervalDetailMax);
            cfg.FilterUrls = FilterUrls.Text;
        }

        /// <summary>
        /// Text that is not a whole number, such as "5s" or "", keeps the current value.
        /// </summary>
        static int ToInt(UITextBox box, int current) => int.TryParse(box.Text, out var value) ? value : current;
    }
}

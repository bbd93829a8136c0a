/*
 * Shows an AppSession's configuration for editing and writes some edits straight back into
 * Session.Cfg. On Load, SetCfg fills the controls and only then is Initialized set, so the
 * phone-prefix handlers start rebuilding the sample text. The reset button reuses SetCfg with a
 * new AppSettings. Phone format and checkbox changes go to Session.Cfg at once, while the phone
 * prefixes are stored inside SetFilterPhoneInitial.
 */
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmSyreDorSetting : UIEditForm
    {
        #region Fields

        /// <summary>
        /// Shared session whose Cfg is read on load and updated by the change handlers.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// False until Load has filled the controls, so changes raised while SetCfg runs during
        /// loading skip SetFilterPhoneInitial.
        /// </summary>
        bool Initialized;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel LblIntervalListTo;
        private UITextBox IntervalListMax;
        private UILabel LblIntervalNextPageTo;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel LblIntervalDetailTo;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        #endregion

        public FrmSyreDorSetting(AppSession session) : base()
        {
            InitializeComponent();

            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // Registered before the first TranslateForm call.
            App.TranslateForms.Add(this);

            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including the one SetCfg makes, so Session.Cfg
            // follows the combo even before Initialized is set.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (Initialized) SetFilterPhoneInitial();
        }
        private void FrmSyreDorSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            // Set after SetCfg, so the samples are built once by the next call rather than on each
            // control change.
            Initialized = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the handlers that write to Session.Cfg (phone format, checkbox, phone prefixes)
            // change the session here; username, password, intervals and URLs change on screen
            // only.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (Initialized) SetFilterPhoneInitial();
        }
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // A stored password is decrypted with a key from Module1.SERT before display; a null
            // or empty one clears the box.
            if (string.IsNullOrEmpty(cfg.Password) == false) { Password.Text = cfg.Password.DecryptRSA(Module1.SERT("ﮔ箵㰧赪", 1581637817)); } else { Password.Text = ""; }
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the stored format is not in the list, which leaves
            // nothing selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }
        public void TranslateForm()
        {
            // Every label text comes from the current ButtonLabels; Options serves as the form
            // title, a tab and a label.
            var _t = BaseConfig<ButtonLabels>.Current;

            Text = _t.Options;

            TabOptions.Text = _t.Options;
            TabFilters.Text = _t.Filters;

            LblLogin.Text = _t.Login;
            LblUsername.Text = _t.Username;
            LblPassword.Text = _t.Password;

            LblOptions.Text = _t.Options;

            IsSaveOnlyHasPhone.Text = _t.IsSaveOnlyHasPhone;

            LblInterval.Text = _t.Interval;
            LblIntervalList.Text = _t.GetList;
            LblIntervalNextPage.Text = _t.NextPage;
            LblIntervalDetail.Text = _t.GetDetail;
            LblSecond1.Text = _t.Seconds;
            LblSecond2.Text = _t.Seconds;
            LblSecond3.Text = _t.Seconds;

            LblFilterUrls.Text = _t.FilterBlockedUrls;

            BtnReset.Text = _t.ResetDefault;
        }
        public void SetFilterPhoneInitial()
        {
            // Fallback text, kept when no samples are built or an exception occurs first.
            var info = Module1.SERT("♺♧♣♩☩☩", 281617997);

            try
            {
                // A string from Module1.SERT is removed from the input before it is stored and
                // split.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("싸", 43041499), "");

                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                var samples = new List<string>();

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // The prefix is the part of the selected format between two delimiter strings
                    // from Module1.SERT.
                    var phoneInitial = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("箠", 311982980), Module1.SERT("댂", 36614951));
                    if(string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // Empty entries are kept, so consecutive separators give samples with no
                        // entry text.
                        var initials = FilterPhoneInitial.Text.Split(Module1.SERT("䝁", 33310582), StringSplitOptions.None);

                        foreach (var initial in initials)
                        {
                            // One sample per entry: prefix, then entry, then a fixed suffix; two
                            // entries give two samples.
                            samples.Add(phoneInitial + initial + Module1.SERT("켶켶", 1906822986));
                        }

                        // Replaces the fallback only when both the format and the prefix text are
                        // non-empty.
                        info = string.Join(Module1.SERT("껃껏", 2078912235), samples);
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are only logged; info keeps whatever value it had when the exception was
                // thrown.
                App.Debug(Module1.SERT("", 269856006) + ex.Message, Module1.SERT("\uE7CB\uE7FC\uE7FC\uE7E1\uE7FC", 565438346));
            }

            // Runs after the try block in every case, appending the PhoneInitial label text.
            FilterPhoneInitialInfo.Text = info + Module1.SERT("襠襮", 1397655882) + BaseConfig<ButtonLabels>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing is true.
            if (disposing) { if (components != null) { components.Dispose(); }; }
            base.Dispose(disposing);
        }
    }
}

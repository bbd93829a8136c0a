using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmSyreDorSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl();
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel();
            LblUsername = new UILabel();
            Username = new UITextBox();
            LblPassword = new UILabel();
            Password = new UITextBox();
            LblOptions = new UILabel();
            LblPhoneFormat = new UILabel();
            PhoneFormat = new UIComboBox();
            LblFilterPhoneInitial = new UILabel();
            FilterPhoneInitial = new UITextBox();
            FilterPhoneInitialInfo = new UILabel();
            IsSaveOnlyHasPhone = new UICheckBox();
            LblInterval = new UILabel();
            LblIntervalList = new UILabel();
            IntervalListMin = new UITextBox();
            uiLabel11 = new UILabel();
            IntervalListMax = new UITextBox();
            LblSecond1 = new UILabel();
            LblIntervalNextPage = new UILabel();
            IntervalNextPageMin = new UITextBox();
            uiLabel7 = new UILabel();
            IntervalNextPageMax = new UITextBox();
            LblSecond2 = new UILabel();
            LblIntervalDetail = new UILabel();
            IntervalDetailMin = new UITextBox();
            uiLabel1 = new UILabel();
            IntervalDetailMax = new UITextBox();
            LblSecond3 = new UILabel();
            BtnReset = new UISymbolButton();
            LblFilterUrls = new UILabel();
            FilterUrls = new UITextBox();
            Tab1.SuspendLayout();
            TabOptions.SuspendLayout();
            TabFilters.SuspendLayout();
            SuspendLayout();
            // Tab1
            Tab1.Controls.Add(TabOptions);
            Tab1.Controls.Add(TabFilters);
            Tab1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Tab1.Location = new Point(0, 0);
            Tab1.Name = "Tab1";
            Tab1.Size = new Size(500, 458);
            // TabOptions
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, IsSaveOnlyHasPhone, LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });
            TabOptions.Name = "TabOptions";
            // TabFilters
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            TabFilters.Name = "TabFilters";
            // LblLogin
            LblLogin.Location = new Point(15, 15);
            LblLogin.Name = "LblLogin";
            LblLogin.Size = new Size(300, 23);
            // LblUsername
            LblUsername.Location = new Point(15, 45);
            LblUsername.Name = "LblUsername";
            LblUsername.Size = new Size(120, 23);
            // Username
            Username.Location = new Point(140, 42);
            Username.Name = "Username";
            Username.Size = new Size(200, 23);
            // LblPassword
            LblPassword.Location = new Point(15, 75);
            LblPassword.Name = "LblPassword";
            LblPassword.Size = new Size(120, 23);
            // Password
            Password.Location = new Point(140, 72);
            Password.Name = "Password";
            Password.Size = new Size(200, 23);
            Password.PasswordChar = '*';
            // LblOptions
            LblOptions.Location = new Point(15, 110);
            LblOptions.Name = "LblOptions";
            LblOptions.Size = new Size(300, 23);
            // LblPhoneFormat
            LblPhoneFormat.Location = new Point(15, 140);
            LblPhoneFormat.Name = "LblPhoneFormat";
            LblPhoneFormat.Size = new Size(120, 23);
            LblPhoneFormat.Text = "Phone format";
            // PhoneFormat
            PhoneFormat.Location = new Point(140, 137);
            PhoneFormat.Name = "PhoneFormat";
            PhoneFormat.Size = new Size(200, 23);
            PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            PhoneFormat.Items.AddRange(new object[] { "(+1) xxx-xxx-xxxx", "(+44) xxxx-xxx-xxxx", "(+62) xxx-xxxx-xxxx", "(+84) xxx-xxx-xxxx" });
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            // LblFilterPhoneInitial
            LblFilterPhoneInitial.Location = new Point(15, 170);
            LblFilterPhoneInitial.Name = "LblFilterPhoneInitial";
            LblFilterPhoneInitial.Size = new Size(120, 23);
            LblFilterPhoneInitial.Text = "Phone initials";
            // FilterPhoneInitial
            FilterPhoneInitial.Location = new Point(140, 167);
            FilterPhoneInitial.Name = "FilterPhoneInitial";
            FilterPhoneInitial.Size = new Size(200, 23);
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            // FilterPhoneInitialInfo
            FilterPhoneInitialInfo.Location = new Point(140, 195);
            FilterPhoneInitialInfo.Name = "FilterPhoneInitialInfo";
            FilterPhoneInitialInfo.Size = new Size(330, 23);
            // IsSaveOnlyHasPhone
            IsSaveOnlyHasPhone.Location = new Point(140, 222);
            IsSaveOnlyHasPhone.Name = "IsSaveOnlyHasPhone";
            IsSaveOnlyHasPhone.Size = new Size(330, 23);
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            // LblInterval
            LblInterval.Location = new Point(15, 255);
            LblInterval.Name = "LblInterval";
            LblInterval.Size = new Size(300, 23);
            // LblIntervalList
            LblIntervalList.Location = new Point(15, 285);
            LblIntervalList.Name = "LblIntervalList";
            LblIntervalList.Size = new Size(120, 23);
            // IntervalListMin
            IntervalListMin.Location = new Point(140, 282);
            IntervalListMin.Name = "IntervalListMin";
            IntervalListMin.Size = new Size(50, 23);
            // uiLabel11
            uiLabel11.Location = new Point(195, 285);
            uiLabel11.Name = "uiLabel11";
            uiLabel11.Size = new Size(15, 23);
            uiLabel11.Text = "-";
            // IntervalListMax
            IntervalListMax.Location = new Point(215, 282);
            IntervalListMax.Name = "IntervalListMax";
            IntervalListMax.Size = new Size(50, 23);
            // LblSecond1
            LblSecond1.Location = new Point(270, 285);
            LblSecond1.Name = "LblSecond1";
            LblSecond1.Size = new Size(100, 23);
            // LblIntervalNextPage
            LblIntervalNextPage.Location = new Point(15, 315);
            LblIntervalNextPage.Name = "LblIntervalNextPage";
            LblIntervalNextPage.Size = new Size(120, 23);
            // IntervalNextPageMin
            IntervalNextPageMin.Location = new Point(140, 312);
            IntervalNextPageMin.Name = "IntervalNextPageMin";
            IntervalNextPageMin.Size = new Size(50, 23);
            // uiLabel7
            uiLabel7.Location = new Point(195, 315);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.Size = new Size(15, 23);
            uiLabel7.Text = "-";
            // IntervalNextPageMax
            IntervalNextPageMax.Location = new Point(215, 312);
            IntervalNextPageMax.Name = "IntervalNextPageMax";
            IntervalNextPageMax.Size = new Size(50, 23);
            // LblSecond2
            LblSecond2.Location = new Point(270, 315);
            LblSecond2.Name = "LblSecond2";
            LblSecond2.Size = new Size(100, 23);
            // LblIntervalDetail
            LblIntervalDetail.Location = new Point(15, 345);
            LblIntervalDetail.Name = "LblIntervalDetail";
            LblIntervalDetail.Size = new Size(120, 23);
            // IntervalDetailMin
            IntervalDetailMin.Location = new Point(140, 342);
            IntervalDetailMin.Name = "IntervalDetailMin";
            IntervalDetailMin.Size = new Size(50, 23);
            // uiLabel1
            uiLabel1.Location = new Point(195, 345);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(15, 23);
            uiLabel1.Text = "-";
            // IntervalDetailMax
            IntervalDetailMax.Location = new Point(215, 342);
            IntervalDetailMax.Name = "IntervalDetailMax";
            IntervalDetailMax.Size = new Size(50, 23);
            // LblSecond3
            LblSecond3.Location = new Point(270, 345);
            LblSecond3.Name = "LblSecond3";
            LblSecond3.Size = new Size(100, 23);
            // BtnReset
            BtnReset.Location = new Point(15, 385);
            BtnReset.Name = "BtnReset";
            BtnReset.Size = new Size(140, 30);
            BtnReset.Click += BtnReset_Click;
            // LblFilterUrls
            LblFilterUrls.Location = new Point(15, 15);
            LblFilterUrls.Name = "LblFilterUrls";
            LblFilterUrls.Size = new Size(450, 23);
            // FilterUrls
            FilterUrls.Location = new Point(15, 42);
            FilterUrls.Name = "FilterUrls";
            FilterUrls.Size = new Size(450, 330);
            FilterUrls.Multiline = true;
            FilterUrls.ScrollBars = ScrollBars.Vertical;
            // FrmSyreDorSetting
            ClientSize = new Size(500, 500);
            Controls.Add(Tab1);
            Name = "FrmSyreDorSetting";
            Load += FrmSyreDorSetting_Load;
            FormClosed += FrmSyreDorSetting_FormClosed;
            Tab1.ResumeLayout(false);
            TabOptions.ResumeLayout(false);
            TabFilters.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmSyreDor
    {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel PnlTop;
        private UIComboBox Category;
        private UITextBox LimitResults;
        private UIComboBox SaveToList;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UISymbolButton BtnExportToExcel;
        private UIProcessBar Progres;
        private UILabel Waiting;
        private ResultGrid Result;
        private Microsoft.Web.WebView2.WinForms.WebView2 WebView;
        private ListBox LogList;
        private Timer TimerWaiting;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PnlTop = new FlowLayoutPanel();
            Category = new UIComboBox();
            LimitResults = new UITextBox();
            SaveToList = new UIComboBox();
            BtnProses = new UISymbolButton();
            BtnContinue = new UISymbolButton();
            BtnOtherOptions = new UISymbolButton();
            BtnActions = new UISymbolButton();
            BtnAddList = new UISymbolButton();
            BtnRefreshList = new UISymbolButton();
            BtnExportToExcel = new UISymbolButton();
            Progres = new UIProcessBar();
            Waiting = new UILabel();
            Result = new ResultGrid();
            WebView = new Microsoft.Web.WebView2.WinForms.WebView2();
            LogList = new ListBox();
            TimerWaiting = new Timer(components);
            timerSaveSetting = new Timer(components);
            timerSaveToDb = new Timer(components);
            PnlTop.SuspendLayout();
            SuspendLayout();
            // PnlTop
            PnlTop.Controls.AddRange(new Control[] { Category, LimitResults, SaveToList, BtnProses, BtnContinue, BtnOtherOptions,
                BtnActions, BtnAddList, BtnRefreshList, BtnExportToExcel, Progres, Waiting });
            PnlTop.Dock = DockStyle.Top;
            PnlTop.Height = 40;
            PnlTop.Name = "PnlTop";
            Category.Name = "Category";
            Category.Width = 120;
            LimitResults.Name = "LimitResults";
            LimitResults.Width = 60;
            SaveToList.Name = "SaveToList";
            SaveToList.Width = 120;
            BtnProses.Enabled = false;
            BtnProses.Name = "BtnProses";
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Name = "BtnContinue";
            BtnContinue.Text = "Continue";
            BtnContinue.Visible = false;
            BtnContinue.Click += BtnContinue_Click;
            BtnOtherOptions.Name = "BtnOtherOptions";
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            BtnActions.Name = "BtnActions";
            BtnActions.Text = "Actions";
            BtnAddList.Name = "BtnAddList";
            BtnAddList.Text = "Add list";
            BtnRefreshList.Name = "BtnRefreshList";
            BtnRefreshList.Text = "Refresh";
            BtnExportToExcel.Name = "BtnExportToExcel";
            BtnExportToExcel.Text = "Export";
            BtnExportToExcel.Visible = false;
            Progres.Name = "Progres";
            Progres.Size = new Size(160, 23);
            Progres.Visible = false;
            Waiting.Name = "Waiting";
            Waiting.Visible = false;
            // Result
            Result.Dock = DockStyle.Fill;
            Result.Name = "Result";
            Result.AllowUserToAddRows = false;
            Result.ReadOnly = true;
            // WebView
            WebView.Dock = DockStyle.Right;
            WebView.Name = "WebView";
            WebView.Width = 360;
            // LogList
            LogList.Dock = DockStyle.Bottom;
            LogList.Height = 140;
            LogList.Name = "LogList";
            // timers
            TimerWaiting.Interval = 1000;
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Interval = 10000;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
            // FrmSyreDor
            ClientSize = new Size(1100, 600);
            Controls.Add(Result);
            Controls.Add(WebView);
            Controls.Add(LogList);
            Controls.Add(PnlTop);
            Name = "FrmSyreDor";
            Load += FrmSyreDor_Load;
            PnlTop.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

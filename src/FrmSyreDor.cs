/*
 * Switches the form's controls between a running state and an idle state for a processing run
 * tracked in Session. RestoreRunningUi locks the option controls, shows progress, relabels the
 * main button to Stop, enables both save timers and calls GetDetail; ApplyIdleState reverses those
 * settings, stamps LastUpdate and calls SaveSession. The remaining helpers hide the waiting
 * indicator, load URL filters into the browser and advance the progress bar.
 */
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmSyreDor : FrmWithCallBack
    {
        private void RestoreRunningUi()
        {

            BtnContinue.Visible = false;
            // The running state is restored only when LastProcess is empty; otherwise only the
            // Continue button is hidden.
            if (Session.LastProcess == "")
            {
                Category.Enabled =
                LimitResults.Enabled =
                SaveToList.Enabled =
                BtnOtherOptions.Enabled =
                BtnActions.Enabled = false;

                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = Session.IsStopScroll = true;
                BtnProses.Text = ButtonLabels.Current.Stop;
                BtnProses.Enabled = timerSaveSetting.Enabled = timerSaveToDb.Enabled = true;
                GetDetail();
            }

        }
        private void HideWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        private void InitFilterUrls()
        {
            if (string.IsNullOrEmpty(Session.Cfg.FilterUrls) != true)
            {
                // Each line of FilterUrls becomes one filter, applied to all resource contexts;
                // StringSplitOptions.None keeps empty entries, so a trailing newline yields an
                // empty last filter.
                var FilterUrlLists = Session.Cfg.FilterUrls.Split(Environment.NewLine, StringSplitOptions.None);
                Browser.InitFilterUrl(FilterUrlLists, CoreWebView2WebResourceContext.All);
            }
        }

        private void ApplyIdleState()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnAddList.Enabled = BtnRefreshList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = true;
            BtnProses.Text = ButtonLabels.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result exists.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }
        private void AdvanceProgress() => Progres.Value++;
    }
}

using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Sunny.UI;
using System;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmRealtorCa : FrmWithCallBack
    {
        #region "CUSTOMS"

        void RefreshControlStates()
        {
            BtnContinue.Visible = false;
            // Only an interrupted detail run is resumed; for any other last process, the controls
            // stay as they are apart from the hidden continue button.
            if (Session.LastProcess == "Detail")
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;

                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;

                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                // GetDetail is called last, so the controls are already locked, the stop caption
                // is set and the save timers are running before detail work starts.
                GetDetail();
            }
        }

        void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries, so blank lines in the setting reach
                // the browser filter as empty strings.
                string[] arFilterUrl = Session.Cfg.FilterUrls.Split(System.Environment.NewLine, StringSplitOptions.None);
                Browser.InitFilterUrl(arFilterUrl, CoreWebView2WebResourceContext.All);
            }
        }

        void UpdateControlsAfterRun()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;

            Progres.Visible = false;
            // Export is offered only when the run left at least one result.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // LastUpdate is set before SaveSession so the saved session carries this run's end
            // time.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        void AdvanceProgress()
        {
            Progres.Value += 1;
        }

        #endregion
    }
}

/*
 * Runs a two-stage collection of listing data in an embedded WebView2 browser and keeps the
 * results in the shared AppSession. Pressing the start button gathers listing links across result
 * pages into Session.Targets up to a limit, then visits each target and keeps the name and
 * formatted phone as a Lead. Every page load goes through Open, which waits a random delay,
 * navigates and parses the rendered HTML with AngleSharp. Session.IsProcessing is the stop flag
 * that both loops check. Session.LastProcess records the current stage, and timers save the
 * session during a run so a detail stage can resume when the form loads again.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using MiniExcelLibs;
using Newtonsoft.Json;
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmRealtorCa : FrmWithCallBack
    {
        AppSession Session;
        readonly Random Rnd = new Random();
        /// <summary>
        /// Created anew by each Open call before navigating, so the single NavigationCompleted
        /// handler completes only the wait of the current call.
        /// </summary>
        TaskCompletionSource<CoreWebView2NavigationCompletedEventArgs> Loading;

        public FrmRealtorCa(AppSession session)
        {
            InitializeComponent();
            Session = session;
            Result.Datas = session.Results;
        }

        async void FrmRealtorCa_Load(object sender, EventArgs e)
        {
            // CoreWebView2 is null until this await finishes, so the handler and URL filters can
            // only be attached after it.
            await Browser.EnsureCoreWebView2Async();
            // Loading is null until the first Open, hence the null check; TrySetResult ignores any
            // completion after the first one for that navigation.
            Browser.CoreWebView2.NavigationCompleted += (s, args) => Loading?.TrySetResult(args);
            ApplyFilterUrls();
            RefreshControlStates();
        }

        void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button starts and stops a run. Clearing the flag only stops the loops at
            // their next check, and the button stays disabled until UpdateControlsAfterRun enables
            // it.
            if (Session.IsProcessing)
            {
                // The run ends once the page under way is done.
                Session.IsProcessing = false;
                BtnProses.Enabled = false;
                return;
            }
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            // A new run discards any remaining targets and resets the page number and the insert,
            // update and ignored counters.
            Session.Targets = new List<LeadTarget>();
            Session.Page = 1;
            Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
            Session.LastProcess = "List";
            // LockControls sets IsProcessing to true, which GetList's loop needs in order to run
            // at all.
            LockControls();
            GetList();
        }

        async void GetList()
        {
            var url = App.SiteUrl + GetCategoryId(Session.Category);
            int min = Session.Cfg.IntervalListMin, max = Session.Cfg.IntervalListMax;
            // The first page waits the list interval; later pages switch to the next-page
            // interval.
            while (Session.IsProcessing)
            {
                var page = await Open(url, min, max);
                // A failed load ends link collection, and the detail stage starts with whatever
                // was gathered.
                if (page == null) break;
                // Links are skipped once the limit is reached or when the same Href is already
                // queued. Hrefs are absolute because Open gives the document its URL as address.
                foreach (var link in page.QuerySelectorAll<IHtmlAnchorElement>("a.listing"))
                    if (Session.Targets.Count < Session.TargetLimit && !Session.Targets.Any(t => t.Url == link.Href))
                        Session.Targets.Add(new LeadTarget { Url = link.Href });
                var next = page.QuerySelector<IHtmlAnchorElement>("a[rel=next]");
                // Stops on the last page or when the limit is met; for example, a limit of 10 with
                // 25 links per page finishes after page 1.
                if (next == null || Session.Targets.Count >= Session.TargetLimit) break;
                url = next.Href;
                Session.Page++;
                min = Session.Cfg.IntervalNextPageMin;
                max = Session.Cfg.IntervalNextPageMax;
            }
            // Runs even after a stop. GetDetail's loop then exits at once and restores the
            // controls.
            Session.LastProcess = "Detail";
            GetDetail();
        }

        async void GetDetail()
        {
            // The progress maximum is the queue size at the start of this stage, so a resumed run
            // counts only the targets left.
            Progres.Maximum = Session.Targets.Count;
            Progres.Value = 0;
            while (Session.IsProcessing && Session.Targets.Count > 0)
            {
                // Works from the head of the queue and removes each target after one attempt,
                // failed or not, so a saved session holds only the unvisited targets.
                var target = Session.Targets[0];
                var page = await Open(target.Url, Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                if (page != null)
                    SaveLead(new Lead
                    {
                        Url = target.Url,
                        Name = page.QuerySelector("h1")?.TextContent.Trim(),
                        Phone = FormatPhone(page.QuerySelector<IHtmlAnchorElement>("a[href^='tel:']")?.Href)
                    });
                Session.Targets.Remove(target);
                AdvanceProgress();
            }
            Session.LastProcess = "";
            UpdateControlsAfterRun();
        }

        /// <summary>Fills the x's of Cfg.PhoneFormat with the digits of tel, in order; "" without tel.</summary>
        string FormatPhone(string tel)
        {
            // Extra digits are dropped, and unfilled x's stay as literal x. With the format "(xxx)
            // xxx-xxxx", "tel:604.555.0100" gives "(604) 555-0100".
            if (tel == null) return "";
            var digits = new Queue<char>(tel.Where(char.IsDigit));
            return new string(Session.Cfg.PhoneFormat.Select(c => c == 'x' && digits.Count > 0 ? digits.Dequeue() : c).ToArray());
        }

        void SaveLead(Lead lead)
        {
            // FilterPhoneInitial holds accepted phone prefixes, divided by this separator
            // character.
            var initials = Session.Cfg.FilterPhoneInitial.Split("睒");
            // An empty phone is ignored only when IsSaveOnlyHasPhone is set. Any other phone is
            // ignored unless it starts with one of the prefixes.
            if (lead.Phone == "" ? Session.Cfg.IsSaveOnlyHasPhone : !initials.Any(lead.Phone.StartsWith))
            {
                Session.JmlIgnored++;
                return;
            }
            // Leads are keyed by Url, so visiting a listing again replaces its earlier entry and
            // counts as an update, not an insert.
            var index = Result.Datas.FindIndex(l => l.Url == lead.Url);
            if (index < 0)
            {
                Result.Datas.Add(lead);
                Session.JmlInsert++;
            }
            else
            {
                Result.Datas[index] = lead;
                Session.JmlUpdate++;
            }
            Result.RefreshDatas();
        }

        /// <summary>Opens url in Browser after min..max seconds; null, with a Log, when it fails to load.</summary>
        async Task<IDocument> Open(string url, int min, int max)
        {
            // Rnd.Next's upper bound is exclusive, so max + 1 makes the delay range inclusive; min
            // 2 and max 5 wait 2 to 5 whole seconds.
            await Task.Delay(Rnd.Next(min, max + 1) * 1000);
            // Must be set before Navigate, or a fast completion could arrive with no pending task
            // to complete.
            Loading = new TaskCompletionSource<CoreWebView2NavigationCompletedEventArgs>();
            Waiting.Visible = true;
            TimerWaiting.Start();
            Browser.CoreWebView2.Navigate(url);
            // Only the navigation completes this await. The waiting timer just hides the
            // indicator.
            var loaded = await Loading.Task;
            HideWaitingIndicator();
            if (!loaded.IsSuccess)
            {
                Session.Logs.Add(new Log { Time = DateTime.Now, Url = url, Message = loaded.WebErrorStatus.ToString() });
                return null;
            }
            // ExecuteScriptAsync returns its result JSON-encoded, so the quoted string is decoded
            // back to raw HTML.
            var html = JsonConvert.DeserializeObject<string>(await Browser.CoreWebView2.ExecuteScriptAsync("document.documentElement.outerHTML"));
            // Setting Address makes relative links in the parsed document resolve against the page
            // URL.
            return await BrowsingContext.New().OpenAsync(r => r.Content(html).Address(url));
        }

        /// <summary>Writes the whole session next to the program; a failure is shown when showError, else traced.</summary>
        void SaveSession(bool showError)
        {
            // Copies the current results and logs into the session before it is serialized, so the
            // file matches the form's state.
            Session.SetData(Result.Datas, Session.Logs);
            try
            {
                File.WriteAllText(App.SessionFile, JsonConvert.SerializeObject(Session));
            }
            catch (Exception ex)
            {
                if (showError) MessageBox.Show(this, ex.Message);
                else App.Debug(ex.Message, nameof(SaveSession));
            }
        }

        void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmRealtorCaSetting(Session))
                frm.ShowDialog(this);
            // Saved with errors shown because the settings dialog may have changed the
            // configuration.
            SaveSession(true);
        }

        void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel|*.xlsx" })
                if (dialog.ShowDialog(this) == DialogResult.OK) ExportToExcel(dialog.FileName);
        }

        internal void ExportToExcel(string fileName)
        {
            // Writes every result row and replaces any existing file of that name.
            MiniExcel.SaveAs(fileName, Result.Datas, overwriteFile: true);
        }

        void TimerWaiting_Tick(object sender, EventArgs e)
        {
            HideWaitingIndicator();
        }

        void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            // Autosaves during a run, enabled by LockControls and disabled by
            // UpdateControlsAfterRun. Failures are only traced so the run is not interrupted.
            SaveSession(false);
        }

        /// <summary>
        /// Maps the category text to a path appended to App.SiteUrl. When no branch matches, it
        /// returns "" and the base URL alone is opened.
        /// </summary>
        private string GetCategoryId(string Category)
        {
            string retrn = "";

            if (Category == Module1.SERT("ﰍﰶﰫﰶﰷﰭﰶ", 425000025))
                retrn = Module1.SERT("ᇙᇘᆙᇂᇙᇄᇙᇘᇂᇙᆙᇄᇓᇗᇚᆛᇓᇅᇂᇗᇂᇓ", 722997686);
            else if (Category == Module1.SERT("", 1882745325))
                retrn = Module1.SERT("", 1991175266);
            else if (Category == Module1.SERT("⥷⥌⥌⥙⥏⥙", 670509368))
                retrn = Module1.SERT("ȊȋɊȊȑȑȄȒȄɊȗȀȄȉɈȀȖȑȄȑȀ", 676332133);
            else if (Category == Module1.SERT("퉋퉨퉩퉣퉨퉩", 1019400711))
                retrn = Module1.SERT("", 972550387);
            else if (Category == Module1.SERT("", 787771209))
                retrn = Module1.SERT("", 1326679870);
            else if (Category == Module1.SERT("", 68314381))
                retrn = Module1.SERT("", 898263574);
            else if (Category == Module1.SERT("಄ಳ಼ಱಽಧತಷಠ", 850136274))
                retrn = Module1.SERT("๘๙ต์๛๔๙๕๏์\u0E5F่ต่\u0E5F๛๖ท\u0E5F้๎๛๎\u0E5F", 1008799290);
            else if (Category == Module1.SERT("", 408138400))
                retrn = Module1.SERT("රය\u0DFBඹලටටලටටඵඡඳඵ\u0DFBඦනඵම\u0DF9නටචඵචන", 653921748);
            else if (Category == Module1.SERT("᠕ᠪᠠᠷᠬᠱᠪᠢ", 1851529283))
                retrn = Module1.SERT("", 521269508);
            else if (Category == Module1.SERT("", 1715299335))
                retrn = Module1.SERT("\u058Cփ\u05CE֖ֈ֏֏ֈ֑քֆ\u05CE֓քր֍\u05CCք֒֕ր֕ք", 362939873);
            else if (Category == Module1.SERT("", 2134605832))
                retrn = Module1.SERT("", 1859806540);
            else if (Category == Module1.SERT("", 20549149))
                retrn = Module1.SERT("ໟໞຟ໒\u0EC5ໂໜ໙ໞ໗ໄໟໞຟໂ໕໑ໜຝ໕ໃໄ໑ໄ໕", 2013728432);
            else if (Category == Module1.SERT("㍈㍦㍬㍱㍮㍫㍫㍢", 846410503))
                retrn = Module1.SERT("", 230642038);
            else if (Category == Module1.SERT("", 1411109418))
                retrn = Module1.SERT("", 2006818820);
            else if (Category == Module1.SERT("", 619735723))
                retrn = Module1.SERT("", 873323300);
            else if (Category == Module1.SERT("ำฐฃฃธด", 1638141553))
                retrn = Module1.SERT("", 1513940658);
            else if (Category == Module1.SERT("", 1099717742))
                retrn = Module1.SERT("", 857858807);
            else if (Category == Module1.SERT("", 1835528203))
                retrn = Module1.SERT("", 1012669037);
            else if (Category == Module1.SERT("", 1864857498))
                retrn = Module1.SERT("", 1335864575);
            else if (Category == Module1.SERT("ΫΛΈ΄ΙΝΆ·", 1138820073))
                retrn = Module1.SERT("", 641754210);
            else if (Category == Module1.SERT("ሒሤሱሠሷሩሪሪ", 1330713157))
                retrn = Module1.SERT("", 1284877826);
            else if (Category == Module1.SERT("", 1440868882))
                retrn = Module1.SERT("", 1145291008);
            else if (Category == Module1.SERT("", 1451994599))
                retrn = Module1.SERT("㉖㉗㈖㉉㉜㉍㉜㉋㉛㉖㉋㉖㉌㉞㉑㈖㉋㉜㉘㉕㈔㉜㉊㉍㉘㉍㉜", 1362768441);
            else if (Category == Module1.SERT("", 1361687863))
                retrn = Module1.SERT("", 132307803);
            else if (Category == Module1.SERT("", 755017113))
                retrn = Module1.SERT("", 435511312);
            else if (Category == Module1.SERT("꧁ꧥꧠ꧸ꧣꧢ", 1478076812))
                retrn = Module1.SERT("", 677631257);
            else if (Category == Module1.SERT("⟄⟨⟻⟢⟡⟨⟤", 1164584841))
                retrn = Module1.SERT("", 663269169);
            else if (Category == Module1.SERT("", 1545783448))
                retrn = Module1.SERT("", 399458987);
            else if (Category == Module1.SERT("", 960714454))
                retrn = Module1.SERT("", 723812401);
            else if (Category == Module1.SERT("\u1FF0῀ΐ῟ῡῇ῀῀ῗΉῂῆ῝\u1FDC", 56434610))
                retrn = Module1.SERT("", 2091334953);

            return retrn;
        }

        #region "CUSTOMS"

        void RefreshControlStates()
        {
            BtnContinue.Visible = false;
            // A session saved mid-way through the detail stage resumes visiting its remaining
            // targets as soon as the form loads.
            if (Session.LastProcess == "Detail")
            {
                LockControls();
                GetDetail();
            }
        }

        void LockControls()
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
            // During a run the start button turns into the stop button; BtnProses_Click tells the
            // two roles apart by IsProcessing.
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            BtnProses.Enabled = true;

            // Starts the periodic saves for the length of the run.
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
        }

        void HideWaitingIndicator()
        {
            // Stopping the timer here lets a later Open restart the full interval.
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // Each line of FilterUrls is passed as a separate entry, applied to resources of
                // all contexts.
                Browser.InitFilterUrl(Session.Cfg.FilterUrls.Split(Environment.NewLine, StringSplitOptions.None), CoreWebView2WebResourceContext.All);
            }
        }

        void UpdateControlsAfterRun()
        {
            // Clears the stop flag in case the run ended on its own rather than through the stop
            // button.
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
            // The export button appears only when there is at least one result.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // The final save runs after the timers stop, so it records this end time and the
            // finished queue.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        void AdvanceProgress()
        {
            // Called once per dequeued target, so the value reaches the maximum set in GetDetail
            // unless the run is stopped.
            Progres.Value += 1;
        }

        #endregion
    }
}

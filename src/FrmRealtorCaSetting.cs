/*
 * Settings dialog that loads an AppSettings object into its fields, and on OK writes the login,
 * interval and URL filter values back to Session.Cfg. The phone format, phone-initial filter and
 * save-only-has-phone option are instead written to Session.Cfg as soon as their controls change,
 * so they apply even if the dialog is cancelled. SdhInit stays false while Load fills the fields.
 * This keeps the change handlers from rebuilding the phone-initial preview until the form is
 * populated. That preview is then rebuilt once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmRealtorCaSetting : Sunny.UI.UIEditForm
    {
        private AppSession Session;
        /// <summary>
        /// False until Load has finished its first SetCfg call, and true from then on. BtnReset's
        /// SetCfg calls therefore do trigger the preview rebuild through the change handlers.
        /// </summary>
        private bool SdhInit = false;
        private IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel LblTo1;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel LblTo2;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel LblTo3;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public FrmRealtorCaSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            // Registers the form in App.TranslateForms and applies the current texts right away.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs even before SdhInit is set, so the SetCfg call in Load also copies the matched
            // combo text back into Session.Cfg.PhoneFormat.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmRealtorCaSetting_Load(object sender, EventArgs e)
        {
            // Filling the fields first and only then setting SdhInit means one
            // SetFilterPhoneInitial call builds the preview from the complete state.
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Loads a fresh AppSettings into the fields only. Session.Cfg gets those values
            // through the change handlers or on OK.
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmRealtorCaSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel or any other result leaves the fields that are only saved here unchanged in
            // Session.Cfg.
            if (DialogResult != DialogResult.OK) return;
            var cfg = Session.Cfg;
            cfg.Username = Username.Text;
            // The password is stored only as EncryptRSA output with App.PropertyCfgBase. SetCfg
            // reverses this with DecryptRSA.
            cfg.Password = Password.Text.EncryptRSA(App.PropertyCfgBase);
            // A field that does not parse keeps the previous value. For example, "abc" leaves
            // IntervalListMin as it was, while "15" stores 15.
            cfg.IntervalListMin = ToInt(IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = ToInt(IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = ToInt(IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = ToInt(IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = ToInt(IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = ToInt(IntervalDetailMax, cfg.IntervalDetailMax);
            cfg.FilterUrls = FilterUrls.Text;
        }

        /// <summary>The field's whole number, or value when it holds none.</summary>
        private static int ToInt(Control field, int value)
        {
            return int.TryParse(field.Text, out var number) ? number : value;
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that an empty stored password shows a blank box instead of the
            // previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // Setting SelectedIndex raises PhoneFormat_SelectedIndexChanged, which writes the
            // combo text back to Session.Cfg.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
            {
                Password.Text = cfg.Password.DecryptRSA(App.PropertyCfgBase);
            }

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
            // All captions come from properties of BaseConfig<CT>.Current. Calling this again
            // after that object changes relabels the form.
            var ct = Sunny.UI.BaseConfig<CT>.Current;
            Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;
            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            var str = "";

            try
            {
                // Strips the marker character from the user's text before storing it. Assigning
                // Text here can raise TextChanged, which calls back into this method while SdhInit
                // is true.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("瞼", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // The preview entries are built only when both a phone format and filter text
                // exist. Otherwise str stays empty and the label shows just the fixed tail.
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the phone format between the two marker strings.
                    var s = StringHelper.GetBetween(PhoneFormat.Text, "캼", "棲");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // Each separated entry becomes the prefix, then the entry, then a fixed
                        // suffix. For example, entries "a" and "b" give two strings joined by the
                        // separator.
                        var arr = FilterPhoneInitial.Text.Split("睒");
                        var arrNew = new List<string>();

                        foreach (var item in arr)
                        {
                            arrNew.Add($"{s}{item}ﹹﹹ");
                        }

                        str = string.Join("ࠅࠉ", arrNew);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The label below is still updated with whatever str held.
                App.Debug("検索中にエラーが発生しました：" + ex.Message, "ﯗﯠﯠﯽﯠ");
            }

            FilterPhoneInitialInfo.Text = str + "鉐鉞" + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it was created. Managed
            // cleanup is skipped on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

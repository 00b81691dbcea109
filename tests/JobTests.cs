using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiniExcelLibs;
using Newtonsoft.Json;
using Obsalin;
using Obsalin.Shared;
using Xunit;
using Z.ExtensionMethods;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static readonly string Site = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site/")).AbsoluteUri;

    static T Get<T>(object form, string field) =>
        (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static void WaitFor(Func<bool> done)
    {
        for (var until = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(5))
        {
            Assert.True(DateTime.Now < until, "timed out");
            Application.DoEvents();
        }
    }

    /// <summary>A new session, as the program loads one, with intervals of 0.</summary>
    static AppSession NewSession()
    {
        File.Delete(App.SessionFile);
        var session = App.LoadSession();
        var cfg = session.Cfg;
        cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
        return session;
    }

    static FrmRealtorCa Open(AppSession session)
    {
        App.SiteUrl = Site + "index.html";
        var form = new FrmRealtorCa(session);
        form.Show();
        return form;
    }

    static FrmRealtorCa Run(AppSession session)
    {
        var form = Open(session);
        Get<Button>(form, "BtnProses").PerformClick();
        WaitFor(() => !session.IsProcessing);
        return form;
    }

    static string[] Names(AppSession session) => session.Results.Select(l => l.Name).ToArray();

    [Fact]
    public void MainWindowOpensIdle()
    {
        using (var form = Open(NewSession()))
        {
            Application.DoEvents();
            Assert.Equal("Start", Get<Button>(form, "BtnProses").Text);
            Assert.False(Get<Button>(form, "BtnExportToExcel").Visible || Get<ProgressBar>(form, "Progres").Visible);
        }
    }

    [Fact]
    public void RunCollectsLeadsAndSavesSession()
    {
        var session = NewSession();
        using (var form = Run(session))
        {
            Assert.Equal(new[] { "Ann Lee", "Cy Dunn" }, Names(session));
            Assert.Equal(new[] { "(613) 555-0101", "" }, session.Results.Select(l => l.Phone));
            Assert.Equal((2, 0, 1, 2), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored, session.Page));
            Assert.Empty(session.Logs);
            Assert.True(Get<Button>(form, "BtnExportToExcel").Visible);
            Assert.Equal(Names(session), Names(App.LoadSession()));
        }
    }

    [Fact]
    public void SavedDetailRunResumesOnOpening()
    {
        var saved = NewSession();
        saved.LastProcess = "Detail";
        saved.Targets.Add(new LeadTarget { Url = Site + "listing-3.html" });
        File.WriteAllText(App.SessionFile, JsonConvert.SerializeObject(saved));
        var session = App.LoadSession();
        using (Open(session))
        {
            WaitFor(() => session.LastProcess == "");
            Assert.Equal(new[] { "Cy Dunn" }, Names(session));
            Assert.False(session.IsProcessing || session.Targets.Any());
        }
    }

    [Fact]
    public void StopEndsRunAndRestoresControls()
    {
        var session = NewSession();
        using (var form = Open(session))
        {
            var proses = Get<Button>(form, "BtnProses");
            var category = Get<ComboBox>(form, "Category");
            proses.PerformClick();
            Assert.False(category.Enabled);
            proses.PerformClick();
            WaitFor(() => proses.Enabled);
            Assert.Equal("Start", proses.Text);
            Assert.True(category.Enabled);
            Assert.Empty(session.Results);
        }
    }

    [Fact]
    public void BlockedUrlIsNotLoaded()
    {
        var session = NewSession();
        session.Cfg.FilterUrls = "*listing-1.html" + Environment.NewLine;
        using (Run(session))
        {
            Assert.Equal(new[] { "Cy Dunn" }, Names(session));
            Assert.Equal(Site + "listing-1.html", Assert.Single(session.Logs).Url);
        }
    }

    [Fact]
    public void ExportWritesTheLeads()
    {
        var session = NewSession();
        var file = Path.GetTempFileName() + ".xlsx";
        using (var form = Run(session))
            form.ExportToExcel(file);
        Func<Lead, string> row = l => l.Name + l.Phone + l.Url;
        Assert.Equal(session.Results.Select(row), MiniExcel.Query<Lead>(file).Select(row));
    }

    /// <summary>Shows the settings dialog modally, runs act on it, then presses button.</summary>
    static void Settings(AppSession session, Action<FrmRealtorCaSetting> act, string button)
    {
        using (var dialog = new FrmRealtorCaSetting(session))
        {
            dialog.Shown += (s, e) =>
            {
                act(dialog);
                dialog.Controls.Find(button, true).OfType<Button>().Single().PerformClick();
            };
            dialog.ShowDialog();
        }
    }

    [Fact]
    public void SettingsShowStoredValuesAndResetStoresDefaultsOnOk()
    {
        var session = NewSession();
        session.Cfg.Username = "ann";
        session.Cfg.Password = "secret".EncryptRSA(App.PropertyCfgBase);
        session.Cfg.FilterUrls = "*ads*";
        string[] shown = null;
        Settings(session, dialog =>
        {
            shown = new[] { "Username", "Password", "IntervalDetailMax", "FilterUrls" }.Select(f => Get<TextBox>(dialog, f).Text).ToArray();
            Get<Button>(dialog, "BtnReset").PerformClick();
        }, "BtnOK");
        Assert.Equal(new[] { "ann", "secret", "0", "*ads*" }, shown);
        session.Cfg.Password = session.Cfg.Password.DecryptRSA(App.PropertyCfgBase);
        Assert.Equal(JsonConvert.SerializeObject(new AppSettings()), JsonConvert.SerializeObject(session.Cfg));
    }

    [Fact]
    public void SettingsKeepValidEditsOnOkOnly()
    {
        var session = NewSession();
        Action<FrmRealtorCaSetting> edit = dialog =>
        {
            Get<TextBox>(dialog, "Username").Text = "bob";
            Get<TextBox>(dialog, "IntervalListMin").Text = "x";
            Get<TextBox>(dialog, "IntervalListMax").Text = "7";
        };
        Settings(session, edit, "BtnCancel");
        Assert.Equal(("", 0, 0), (session.Cfg.Username, session.Cfg.IntervalListMin, session.Cfg.IntervalListMax));
        Settings(session, edit, "BtnOK");
        Assert.Equal(("bob", 0, 7), (session.Cfg.Username, session.Cfg.IntervalListMin, session.Cfg.IntervalListMax));
    }
}

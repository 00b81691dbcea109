using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The forms whose TranslateForm sets their texts.</summary>
        public static List<Form> TranslateForms { get; } = new List<Form>();

        /// <summary>Name of the key container the stored password is encrypted under.</summary>
        public static string PropertyCfgBase { get; } = "Obsalin.RealtorCa";

        /// <summary>The listings site's address; the program's first argument replaces it.</summary>
        public static string SiteUrl { get; set; } = "https://www.realtor.ca/";

        public static string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RealtorCa.json");

        public static void Debug(string message, string source)
        {
            Trace.WriteLine(message, source);
        }

        /// <summary>The session saved next to the program, or a new one; either starts idle.</summary>
        public static AppSession LoadSession()
        {
            var session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession("RealtorCa", "Realtor.ca", new AppSettings());
            session.IsProcessing = false;
            return session;
        }
    }
}

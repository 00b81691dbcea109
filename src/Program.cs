using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) App.SiteUrl = args[0];
            Application.EnableVisualStyles();
            Application.Run(new FrmRealtorCa(App.LoadSession()));
        }
    }
}

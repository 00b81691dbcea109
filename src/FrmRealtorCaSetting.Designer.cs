using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmRealtorCaSetting
    {
        private void InitializeComponent()
        {
            // Places c on the options tab, in the given row.
            void Put(Control c, int x, int row, int width)
            {
                c.SetBounds(x, 12 + 30 * row, width, c.Height);
                TabOptions.Controls.Add(c);
            }

            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Put(LblLogin = new UILabel(), 12, 0, 130);
            Put(LblUsername = new UILabel(), 12, 1, 130);
            Put(Username = new UITextBox(), 150, 1, 200);
            Put(LblPassword = new UILabel(), 12, 2, 130);
            Put(Password = new UITextBox { UseSystemPasswordChar = true }, 150, 2, 200);
            Put(LblOptions = new UILabel(), 12, 3, 130);
            Put(LblPhoneFormat = new UILabel { Text = "Phone format" }, 12, 4, 130);
            Put(PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 150, 4, 200);
            PhoneFormat.Items.AddRange(new object[] { "(xxx) xxx-xxxx", "xxx-xxx-xxxx", "xxx.xxx.xxxx" });
            Put(LblFilterPhoneInitial = new UILabel { Text = "Phone initials" }, 12, 5, 130);
            Put(FilterPhoneInitial = new UITextBox(), 150, 5, 100);
            Put(FilterPhoneInitialInfo = new UILabel(), 260, 5, 250);
            Put(IsSaveOnlyHasPhone = new UICheckBox(), 150, 6, 300);
            Put(LblInterval = new UILabel(), 12, 7, 130);
            Put(LblIntervalList = new UILabel(), 12, 8, 130);
            Put(IntervalListMin = new UITextBox(), 150, 8, 40);
            Put(LblTo1 = new UILabel { Text = "-" }, 195, 8, 15);
            Put(IntervalListMax = new UITextBox(), 215, 8, 40);
            Put(LblSecond1 = new UILabel(), 260, 8, 100);
            Put(LblIntervalNextPage = new UILabel(), 12, 9, 130);
            Put(IntervalNextPageMin = new UITextBox(), 150, 9, 40);
            Put(LblTo2 = new UILabel { Text = "-" }, 195, 9, 15);
            Put(IntervalNextPageMax = new UITextBox(), 215, 9, 40);
            Put(LblSecond2 = new UILabel(), 260, 9, 100);
            Put(LblIntervalDetail = new UILabel(), 12, 10, 130);
            Put(IntervalDetailMin = new UITextBox(), 150, 10, 40);
            Put(LblTo3 = new UILabel { Text = "-" }, 195, 10, 15);
            Put(IntervalDetailMax = new UITextBox(), 215, 10, 40);
            Put(LblSecond3 = new UILabel(), 260, 10, 100);
            Put(BtnReset = new UISymbolButton(), 150, 11, 120);
            LblFilterUrls = new UILabel { Location = new Point(12, 12), Width = 500 };
            FilterUrls = new UITextBox { Location = new Point(12, 40), Size = new Size(500, 300), Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new Size(540, 470);
            Load += FrmRealtorCaSetting_Load;
            FormClosed += FrmRealtorCaSetting_FormClosed;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
        }
    }
}

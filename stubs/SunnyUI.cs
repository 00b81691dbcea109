// Stand-in for the SunnyUI control library (not served here): thin subclasses of the
// Windows Forms controls, with only the members this program calls.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>A dialog form with OK and Cancel buttons along its bottom edge.</summary>
    public class UIEditForm : Form
    {
        public UIEditForm()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Name = "BtnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Name = "BtnOK", Text = "OK" };
            ok.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            panel.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>One shared instance of T.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}

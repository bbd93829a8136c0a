// Stand-in for the SunnyUI control library (Sunny.UI), which NuGet does not serve here:
// thin subclasses of the Windows Forms controls, with only the members the program calls.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        /// <summary>
        /// showMask is ignored: this stub shows a plain Windows Forms message box, where SunnyUI
        /// opens its own styled dialog and dims the form when showMask is true.
        /// </summary>
        public void ShowSuccessDialog(string message, bool showMask = true)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public class UIEditForm : UIForm
    {
        protected readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.Add(btnCancel);
            bar.Controls.Add(btnOK);
            Controls.Add(bar);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public bool IsOK => DialogResult == DialogResult.OK;
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
    public class UIProcessBar : ProgressBar { }

    public static class StringEx
    {
        public static string SplitFirst(this string s, string separator, bool ignoreEmpty = false)
        {
            return Pieces(s, separator, ignoreEmpty).FirstOrDefault() ?? "";
        }

        public static string SplitLast(this string s, string separator, bool ignoreEmpty = false)
        {
            return Pieces(s, separator, ignoreEmpty).LastOrDefault() ?? "";
        }

        static string[] Pieces(string s, string separator, bool ignoreEmpty)
        {
            return (s ?? "").Split(new[] { separator }, ignoreEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
    }
}

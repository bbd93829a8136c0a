using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmMenu
    {
        private ListView ListSessions;
        private ColumnHeader ColTool;
        private ColumnHeader ColResults;
        private Sunny.UI.UISymbolButton BtnOpen;

        private void InitializeComponent()
        {
            ListSessions = new ListView();
            ColTool = new ColumnHeader();
            ColResults = new ColumnHeader();
            BtnOpen = new Sunny.UI.UISymbolButton();
            SuspendLayout();
            // ListSessions
            ListSessions.Columns.AddRange(new[] { ColTool, ColResults });
            ListSessions.FullRowSelect = true;
            ListSessions.Location = new Point(12, 12);
            ListSessions.Name = "ListSessions";
            ListSessions.Size = new Size(360, 160);
            ListSessions.View = View.Details;
            ColTool.Text = "Tool";
            ColTool.Width = 220;
            ColResults.Text = "Results";
            ColResults.Width = 120;
            // BtnOpen
            BtnOpen.Location = new Point(272, 180);
            BtnOpen.Name = "BtnOpen";
            BtnOpen.Size = new Size(100, 30);
            BtnOpen.Text = "Open";
            BtnOpen.Click += BtnOpen_Click;
            // FrmMenu
            ClientSize = new Size(384, 222);
            Controls.Add(ListSessions);
            Controls.Add(BtnOpen);
            Name = "FrmMenu";
            Text = "Obsalin";
            ResumeLayout(false);
        }
    }
}

using Sunny.UI;

namespace Obsalin
{
    // A tool window: the account (session code) it works for and the tool's name.
    public class FrmWithCallBack : UIForm
    {
        public string Account { get; set; }
        public string ToolName { get; set; }
    }
}

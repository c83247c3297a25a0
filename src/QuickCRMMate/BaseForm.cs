using System.Windows.Forms;

namespace QuickCRMMate
{
    /// <summary>
    /// 設定ダイアログの基底フォーム
    /// </summary>
    public class BaseForm : Form
    {
    }
}

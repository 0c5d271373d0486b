/*
 * Shows the designer's fixed-size dialog frame, which has no controls of its own.
 */
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 快速注册窗口(标题、置顶和位置由调用方设置)
    /// </summary>
    public partial class frmRegist : Form
    {
        public frmRegist()
        {
            InitializeComponent();
        }
    }
}

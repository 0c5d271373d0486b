using System.Windows.Forms;

namespace Soldetia.Controls
{
    /// <summary>
    /// 登录窗体的输入框;所用成员(自动完成、密码字符、字体、无边框)都是 TextBox 自身的
    /// </summary>
    public class TextBoxExt : TextBox
    {
    }
}

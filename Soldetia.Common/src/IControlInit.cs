/*
 * Declares what a Windows Forms screen implements to open, close, hide and show its controls,
 * grouped in three lists, with a byte State.
 */
namespace Soldetia.Common
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface IControlInit
    {
        void Close();
        void Hide();
        void Open();
        void Visable();

        List<Control> FormControl { get; set; }

        List<Control> FormReadOnlyControl { get; set; }

        List<Control> FormVisableControl { get; set; }

        byte State { get; set; }
    }
}

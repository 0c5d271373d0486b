/*
 * Handler signature for events carrying UpDownButtonPaintEventArgs, which holds no data beyond
 * EventArgs.
 */
namespace Soldetia.Calvitec.IM.TabControlExt {
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}

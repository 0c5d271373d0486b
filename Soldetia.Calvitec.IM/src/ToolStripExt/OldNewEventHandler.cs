/*
 * Generic handler signature whose OldNewEventArgs argument is typed by the same T.
 */
namespace Soldetia.Calvitec.IM.ToolStripExt {
    public delegate void OldNewEventHandler<T>(object sender, OldNewEventArgs<T> e);
}

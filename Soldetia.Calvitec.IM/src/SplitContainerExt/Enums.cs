/*
 * Enumerations for the split container extension: visual control states, which panel may collapse,
 * and an internal collapsed-or-expanded panel state.
 */
namespace Soldetia.Calvitec.IM.SplitContainerExt
{
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }

    public enum CollapsePanel
    {
        None,
        Panel1,
        Panel2
    }

    internal enum SpliterPanelState
    {
        Collapsed,
        Expanded
    }
}

/*
 * Four image size levels listed smallest to largest; the default value 0 is Small.
 */
namespace Soldetia.Calvitec.IM.ToolStripExt
{
    public enum ImageSize
    {
        Small,
        Medium,
        Large,
        ExtraLarge
    }
}

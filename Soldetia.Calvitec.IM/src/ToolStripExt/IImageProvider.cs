/*
 * Contract for an object that supplies one image per ImageSize and reports whether each size is
 * supported.
 */
namespace Soldetia.Calvitec.IM.ToolStripExt
{
    using System.Drawing;

    public interface IImageProvider
    {
        Image GetImage(ImageSize size);
        bool IsImageSupported(ImageSize size);
    }
}

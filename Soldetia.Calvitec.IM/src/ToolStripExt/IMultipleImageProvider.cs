/*
 * Keyed form of IImageProvider: images are looked up by an object key plus an ImageSize, and
 * ImageProviderCount reports a count.
 */
namespace Soldetia.Calvitec.IM.ToolStripExt
{
    using System.Drawing;

    public interface IMultipleImageProvider
    {
        Image GetImage(object key, ImageSize size);
        bool IsImageSupported(object key, ImageSize size);

        int ImageProviderCount { get; }
    }
}

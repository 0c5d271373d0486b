/*
 * Handler signature for events whose argument is an ImageSizeChangingEventArgs instance.
 */
namespace Soldetia.Calvitec.IM.ToolStripExt {
    public delegate void ImageSizeChangingEventHandler(object sender, ImageSizeChangingEventArgs e);
}

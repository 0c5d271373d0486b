/*
 * A ToolStrip subclass laid out as a fill-docked vertical stack. It swaps in its own
 * ToolStripProfessionalRenderer, which paints a vertical gradient background with dark edge lines
 * and gradient button backgrounds by button state. Each time the renderer changes, SetRenderer
 * puts the shared _pr back if the new renderer is another professional renderer. Before every
 * paint, each item's spacing, alignment and display style are reset. A mouse click recolours the
 * item under the pointer and resets the rest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Soldetia.Common.FormFunction
{
    public class ToolStripUI :ToolStrip
    {
        /// <summary>
        /// Created once by SetRenderer and kept for the control's life. It is protected so
        /// subclasses can reach it, for example from OnSetRenderer.
        /// </summary>
        protected ToolStripProfessionalRenderer _pr;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        private IContainer components = null;

        /// <summary>
        /// SetRenderer runs after the layout settings so the custom renderer is installed as soon
        /// as the strip is built.
        /// </summary>
        public ToolStripUI()
            : base()
        {
            this.InitializeComponent();

            this.Dock = DockStyle.Fill;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Margin = new Padding(0);
            this.CanOverflow = false;
            this.AutoSize = false;
            this.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.SetRenderer();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call SetRenderer. It also allows
        /// overflow and sets image scaling, TabStop and Padding.
        /// </summary>
        public ToolStripUI(IContainer container)
        {
            // Windows.Forms 类撰写设计器所必需的
            container.Add(this);
            InitializeComponent();
            // 工具条参数设置
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AutoSize = false;
            this.CanOverflow = true;
            this.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.TabStop = false;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0);


        }

        private void SetRenderer()
        {
            // The check against _pr stops recursion. Assigning Renderer raises OnRendererChanged,
            // which calls back here, and that second call sees Renderer == _pr and does nothing.
            // Renderers that are not ToolStripProfessionalRenderer, such as a system renderer, are
            // left in place.
            if (this.Renderer is ToolStripProfessionalRenderer &&
                this.Renderer != _pr)
            {
                // Built and wired only on the first call, so later swaps back reuse it without
                // attaching the handlers twice.
                if (_pr == null)
                {
                    _pr = new ToolStripProfessionalRenderer();
                    _pr.RoundedEdges = false;
                    _pr.RenderToolStripBackground += new 
                        ToolStripRenderEventHandler(
                            StackStrip_RenderToolStripBackground);
                    // Virtual hook, called once, that lets subclasses attach more render handlers
                    // before the renderer goes into use.
                    this.OnSetRenderer(_pr);
                }
                this.Renderer = _pr;
            }
        }


        // Background render (visible if strip size > stack size
        private void StackStrip_RenderToolStripBackground(
            object sender, 
            ToolStripRenderEventArgs e)
        {
            if (_pr != null)
            {
                // The gradient runs from the colour table's middle colour at the top to its end
                // colour at the bottom, over the whole strip.
                Color topColor = this._pr.ColorTable.ToolStripGradientMiddle;
                Color bottomColor = this._pr.ColorTable.ToolStripGradientEnd;
                Rectangle r = new Rectangle(Point.Empty, e.ToolStrip.Size);
                // A LinearGradientBrush cannot be built over a zero-width or zero-height
                // rectangle, so a collapsed strip skips the fill.
                if (r.Width > 0 && r.Height > 0)
                {
                    using (Brush b = new LinearGradientBrush(r, topColor,
                                                             bottomColor, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(b, r);
                    }
                }

                // Draws top, left and right edges only; the bottom edge is left open.
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Y);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, r.X, r.Y, r.X, r.Height - 1);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, r.X + r.Width - 1, r.Y, r.X + r.Width - 1, r.Height - 1);
            }
        }
        // Triggered when toolStrip.Renderer set as ToolStripProfessionalRenderer
        protected virtual void OnSetRenderer(ToolStripProfessionalRenderer pr)
        {
            pr.RenderButtonBackground += new ToolStripItemRenderEventHandler(_pr_RenderItemBackground);
        }
        // ToolStripButton Select Render
        private void _pr_RenderItemBackground(
            object sender,
            ToolStripItemRenderEventArgs e)
        {
            // Handles RenderButtonBackground, attached in OnSetRenderer.
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(
                Point.Empty, e.Item.Size);
            // Idle buttons get a white-to-grey gradient. Pressed or checked takes precedence over
            // selected, and both use the renderer's colour table.
            Color begin = Color.White;
            Color end = Color.FromArgb(198, 194, 188);
            ToolStripButton item = e.Item as ToolStripButton;
            if (item.Pressed || item.Checked)
            {
                begin = _pr.ColorTable.ButtonPressedGradientBegin;
                end = _pr.ColorTable.ButtonPressedGradientEnd;

            }
            else if (item.Selected)
            {
                begin = _pr.ColorTable.ButtonSelectedGradientBegin;
                end = _pr.ColorTable.ButtonSelectedGradientEnd;
            }

            using (Brush b = new LinearGradientBrush(
          rect, begin, end, LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, rect);
            }
            // Draws an outline over the gradient at the item's full size.
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, rect);
        }

        // Triggered when toolStrip.Renderer Changed
        protected override void OnRendererChanged(EventArgs e)
        {
            // The base handler runs first, then SetRenderer restores _pr if another professional
            // renderer was assigned.
            base.OnRendererChanged(e);
            this.SetRenderer();
        }

        // Triggered when toolStrip Created
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        // Item layout applied before painting
        protected override void OnPaint(PaintEventArgs e) {
            // Runs on every paint, so any value a caller sets on these item properties is
            // overwritten at the next repaint.
            foreach (ToolStripItem tsi in this.Items) {
                tsi.Margin = new Padding(0);
                tsi.Padding = new Padding(2);
                // Pixels of this light grey in item images are drawn transparent.
                tsi.ImageTransparentColor = Color.FromArgb(238, 238, 238);
                tsi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // Text与Image左右对齐
                tsi.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                tsi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                tsi.Alignment = ToolStripItemAlignment.Left;
            }
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            foreach (ToolStripItem tsi in this.Items) {

                // GetItemAt returns null when no item is under the pointer, and then every item is
                // reset to the Control colour.
                if (tsi == this.GetItemAt(new Point(e.X, e.Y))) {
                    tsi.BackColor = System.Drawing.SystemColors.Desktop;
                }
                else {
                    tsi.BackColor = System.Drawing.SystemColors.Control;
                }


            }
            base.OnMouseClick(e);
        }
    }
}

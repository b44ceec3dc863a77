// Stand-in for OpenTK.GLControl (not served): a WinForms control that owns an OpenTK 2.0
// GraphicsContext on its window handle. Windows only, like the WPF host (WindowsFormsHost) it is
// used in. Load, Paint and Resize are the control's own events.
using System;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private IWindowInfo windowInfo;
        private IGraphicsContext context;

        public GLControl()
        {
            // GL draws the whole client area: no background erase, no GDI double buffer.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
        }

        /// <summary>
        /// The context of this control; null until its handle exists.
        /// </summary>
        public IGraphicsContext Context
        {
            get { return context; }
        }

        public void MakeCurrent()
        {
            context.MakeCurrent(windowInfo);
        }

        public void SwapBuffers()
        {
            context.SwapBuffers();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            Toolkit.Init();
            windowInfo = Utilities.CreateWindowsWindowInfo(Handle);
            context = new GraphicsContext(GraphicsMode.Default, windowInfo);
            context.MakeCurrent(windowInfo);
            ((IGraphicsContextInternal)context).LoadAll();
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (context != null)
            {
                context.Dispose();
                context = null;
            }
            if (windowInfo != null)
            {
                windowInfo.Dispose();
                windowInfo = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (context != null)
            {
                context.Update(windowInfo);
            }
            base.OnResize(e);
        }
    }
}

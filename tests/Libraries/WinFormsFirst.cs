using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    // net48 lacks this attribute; the compiler only needs its name to emit a module initializer.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Tests.Libraries
{
    internal static class WinFormsFirst
    {
        /// <summary>
        /// Mono's WinForms initialises GTK+ 2 (for the desktop colours) when it starts; if OpenCV's
        /// native library (GTK+ 3) was loaded before that, the process aborts ("GTK+ 2.x symbols
        /// detected"). The programs start WinForms first; the tests, which run in any order, do so here.
        /// </summary>
        [ModuleInitializer]
        internal static void Start()
        {
            _ = System.Windows.Forms.SystemInformation.DoubleClickTime;
        }
    }
}

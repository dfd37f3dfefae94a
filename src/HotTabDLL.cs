using System.Runtime.InteropServices;

namespace ZenmeVan
{
    /// <summary>
    /// HotTab.dll entry points that switch the webcam flash, bound by their exported names.
    /// </summary>
    class HotTabDLL
    {
        [DllImport(@"HotTab.dll", EntryPoint = "WinIO_WebcamFlashOn")]
        public static extern int WinIO_WebcamFlashOn();

        [DllImport(@"HotTab.dll", EntryPoint = "WinIO_WebcamFlashOff")]
        public static extern int WinIO_WebcamFlashOff();
    }
}

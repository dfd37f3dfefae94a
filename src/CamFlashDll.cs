using System.Runtime.InteropServices;

namespace ZenmeVan
{
    /// <summary>
    /// CamFlash.dll entry points of the Fangtec camera, bound by their exported names.
    /// </summary>
    class CamFlashDll
    {
        [DllImport(@"CamFlash.dll", EntryPoint = "CAM_Initialization")]
        public static extern int CAM_Initialization(int idx);

        [DllImport(@"CamFlash.dll", EntryPoint = "CAM_UnInitialization")]
        public static extern int CAM_UnInitialization();

        [DllImport(@"CamFlash.dll", EntryPoint = "CAM_SetLEDOn")]
        public static extern int CAM_SetLEDOn();

        [DllImport(@"CamFlash.dll", EntryPoint = "CAM_SetLEDOff")]
        public static extern int CAM_SetLEDOff();
    }
}

/*
 * Declares the Etlib.dll entry points for selecting a device by index and switching its LED on or
 * off.
 */
using System.Runtime.InteropServices;

namespace ZenmeVan
{
    class EtLib
    {
        [DllImport(@"Etlib.dll", EntryPoint = "ChooseDevice")]
        public static extern int ChooseDevice(int index);

        [DllImport(@"Etlib.dll", EntryPoint = "SetLEDOn")]
        public static extern int SetLEDOn();

        [DllImport(@"Etlib.dll", EntryPoint = "SetLEDOff")]
        public static extern int SetLEDOff();
    }
}

/*
 * Declares SunplusCamera.dll entry points used by Capture to initialize the library and write ASIC
 * and sensor registers.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenmeVan
{
    class MITFlash
    {
        [DllImport(@"SunplusCamera.dll", EntryPoint = "SunplusCam_Init")]
        public static extern int SunplusCam_Init(Byte icName = 101, int index = 0);

        [DllImport(@"SunplusCamera.dll", EntryPoint = "SunplusCam_UnInit")]
        public static extern int SunplusCam_UnInit();

        [DllImport(@"SunplusCamera.dll", EntryPoint = "SetASICRegister")]
        public static extern int SetASICRegister(byte slaveID, UInt32 addr, byte Reg_Value);

        [DllImport(@"SunplusCamera.dll", EntryPoint = "SetSensorRegister")]
        public static extern int SetSensorRegister(byte slaveID, UInt32 addr, UInt32 Reg_Value);
    }
}

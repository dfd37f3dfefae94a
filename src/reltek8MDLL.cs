/*
 * Declares RvcLib.dll entry points used by Capture: library setup, opening and closing a device
 * instance by index, and generic I2C writes on that instance.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;


namespace ZenmeVan
{
    class reltek8MDLL
    {
        [DllImport("RvcLib.dll", EntryPoint = "RvcLib_Initialize")]

        public static extern bool RvcLib_Initialize(bool Log, bool LibType);

        [DllImport("RvcLib.dll", EntryPoint = "RvcLib_UnInitialize")]
        public static extern bool RvcLib_UnInitialize(bool LibType);

        [DllImport("RvcLib.dll", EntryPoint = "UVC_GetDevVIDPIDSN")]
        public unsafe static extern Boolean UVC_GetDevVIDPIDSN(Int32 devInst,
                                        UInt16* pVID, UInt16* pPID, UInt16* pRev, string pSN);

        [DllImport("RvcLib.dll", EntryPoint = "UVC_Open")]
        public static extern int UVC_Open(int index);

        [DllImport("RvcLib.dll", EntryPoint = "UVC_Close")]
        public static extern int UVC_Close(int devInst);


        [DllImport("RvcLib.dll", EntryPoint = "UVC_I2CGenericWrite")]
        public static extern int UVC_I2CGenericWrite(int devInst, byte byI2CSlaveAddr, uint uLength, byte[] lpData);
    }
}

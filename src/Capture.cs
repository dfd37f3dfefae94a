/*
 * Finds DirectShow video input devices and drives the camera flash LED through several vendor
 * libraries. Listing cameras also reopens an RvcLib device instance and keeps its handle in
 * dwDevInst, which Flash later uses for its I2C write. The index constructor maps the chosen
 * device's path to a camera id using a fixed table of USB id strings. Flash takes no account of
 * which camera is attached: each call drives every vendor path in turn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;                   // Bitmap
using DirectShowLib;
using System.Collections.Generic;
using System.Diagnostics;


namespace ZenmeVan
{
    class Capture
    {
        /// <summary>
        /// Snapshot of the video input devices taken by the parameterless constructor. The index
        /// constructor leaves it null.
        /// </summary>
        public DsDevice[] capDevicesTemp;
        public int iCameraId = 0;
        /// <summary>
        /// RvcLib handle, set only by GetListCamera. It stays 0 until the first listing.
        /// </summary>
        public int dwDevInst = 0;

        public Capture()
        {
            capDevicesTemp = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
        }

        /// <summary>
        /// Throws when the index is past the end of the list. With two devices, index 2 gives 3
        /// &gt; 2 and throws. A negative index passes this check and fails on the array access
        /// instead.
        /// </summary>
        public Capture(int iDeviceNum)
        {
            DsDevice[] capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);

            if (iDeviceNum + 1 > capDevices.Length)
            {
                throw new Exception("No video capture devices found at that index!");
            }
            try
            {
                DsDevice dev = capDevices[iDeviceNum];
                iCameraId = CameraDeviceIdCompare(dev.DevicePath);

            }
            catch
            {
                // Rethrows the same exception with its stack intact, so callers see the indexing
                // or lookup failure unchanged.
                throw;
            }
        }

        /// <summary>
        /// Each read re-enumerates the devices, closes the RvcLib instance of the read before and
        /// reopens RvcLib device 0.
        /// </summary>
        public List<string> ListDeviceName
        {
            get
            {
                return GetListCamera();
            }
        }

        public List<string> GetListCamera()
        {
            List<string> ls = new List<string>();
            // Runs on every listing, not once per process.
            reltek8MDLL.RvcLib_Initialize(false, true);
            // Flash writes through dwDevInst, so it uses the instance opened here by the latest
            // listing; the one opened by the listing before is closed first.
            if (dwDevInst != 0)
            {
                reltek8MDLL.UVC_Close(dwDevInst);
            }
            dwDevInst = reltek8MDLL.UVC_Open(0);
            DsDevice[] capDevices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            if (capDevices.Length != 0)
            {
                for (int i = 0; i < capDevices.Length; i++)
                {
                    string vidpid = "";
                    // Only paths that contain "vid_" get an id; other devices are listed as
                    // "Name()".
                    if (capDevices[i].DevicePath.IndexOf("vid_") != -1)
                    {
                        // Takes the 17 characters starting at offset 20, which is the length of
                        // text like "vid_058f&pid_3821". The result is right only when the id
                        // starts exactly there in the path.
                        vidpid = capDevices[i].DevicePath.Substring(20, 17);
                    }
                    ls.Add(capDevices[i].Name + "(" + vidpid + ")");
                }
            }
            return ls;
        }

        static int CameraDeviceIdCompare(string szDevicePath)
        {
                    // Stays -1 when no entry matches, and also for the 3832 entry.
                    int camindex = -1;

                    // Checks run top to bottom and the first substring match wins, so the order
                    // matters only if one path holds two ids.
                    if (szDevicePath.IndexOf("vid_058f&pid_3821") != -1)
                     {
                         camindex = 0;
                     }
                    else if (szDevicePath.IndexOf("vid_058f&pid_3832") != -1)
                         {
                             camindex = -1;
                         }
                    else if (szDevicePath.IndexOf("vid_058f&pid_3841") != -1)
                     {
                         camindex = 0;
                     }
                    else if (szDevicePath.IndexOf("vid_2394&pid_1001") != -1)
                     {
                         camindex = 0;
                     }
                    else if (szDevicePath.IndexOf("vid_058f&pid_5608") != -1)
                     {
                         camindex = 0;
                     }
                    else if (szDevicePath.IndexOf("vid_058f&pid_3822") != -1)
                         {
                             camindex = 0;
                         }
                    else if (szDevicePath.IndexOf("vid_058f&pid_5650") != -1)
                         {
                             camindex = 1;
                         }
                    else if (szDevicePath.IndexOf("vid_058f&pid_3823") != -1)
                         {
                             camindex = 1;
                         }
                    else if (szDevicePath.IndexOf("vid_1e4e&pid_0109") != -1)
                     {
                         camindex = 1;
                     }
                    else if (szDevicePath.IndexOf("vid_2084&pid_0405") != -1)
                     {
                         camindex = 1;
                     }
                    else if (szDevicePath.IndexOf("vid_064e&pid_998d") != -1)
                         {
                             camindex = 2;
                         }
                    else if (szDevicePath.IndexOf("vid_064e&pid_992d") != -1)
                         {
                             camindex = 2;
                         }
                    else if (szDevicePath.IndexOf("vid_2084&pid_270d") != -1)
                     {
                         camindex = 1;
                     }

                    else if (szDevicePath.IndexOf("vid_1bcf&pid_2caa") != -1)
                         {
                             // Matching this id also initializes the SunplusCamera library, as a
                             // side effect of the lookup.
                             MITFlash.SunplusCam_Init(101, 0);
                             camindex = 1;
                         }

                    return camindex;
        }

        /// <summary>
        /// Treats 0 as off and any other value as on. Both branches run the same four steps in the
        /// same order: HotTab WinIO, CamFlashDll, an RvcLib I2C write to slave 0x66, then the
        /// SunplusCamera register sequence.
        /// </summary>
        public void Flash(byte on)
            {
                if (on == 0)
                { 
                    HotTabDLL.WinIO_WebcamFlashOff(); 
                    //Fangtec
                    fangtecCameraFlash(0);
                    byte[] pData = { 0x01, 0x04 };
                    // Sends both bytes of pData; the length argument 2 must match the array size.
                    // It goes to the handle from the latest listing.
                    reltek8MDLL.UVC_I2CGenericWrite(dwDevInst, 0x66, 2, pData);
                    //MIT
                    MITFlash_ledoff();
                }
                else
                {
                    HotTabDLL.WinIO_WebcamFlashOn();
                    //Fangtec
                    fangtecCameraFlash(1);
                    byte[] pData = { 0x01, 0xa4 };
                    reltek8MDLL.UVC_I2CGenericWrite(dwDevInst, 0x66, 2, pData);
                    //MIT
                    MITFlash_ledon();
                }
            }

        //Fangtec
        public static int ALC_Initialization(int idx)
        {
            return CamFlashDll.CAM_Initialization(idx);
        }

        public static int ALC_UnInitialization()
        {
            return CamFlashDll.CAM_UnInitialization();
        }
        
        /// <summary>
        /// Only 1 switches the LED on; any other value, including 2, switches it off.
        /// </summary>
        public static void fangtecCameraFlash(byte ucOnOff)
        {
            if (ucOnOff == 1)
                CamFlashDll.CAM_SetLEDOn();
            else
                CamFlashDll.CAM_SetLEDOff();
        }
        
        //MIT Flash
        private void MITFlash_ledon()
        {
            // Writes the same ASIC registers in the same order as MITFlash_ledoff. The two methods
            // differ only in the value written to sensor register 0x00.
            MITFlash.SetASICRegister(0x00, 0x2600, 0x66);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetSensorRegister(0x00, 0x00, 0x41);
            MITFlash.SetASICRegister(0x00, 0x2600, 0x78);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x02);
        }

        private void MITFlash_ledoff()
        {
            MITFlash.SetASICRegister(0x00, 0x2600, 0x66);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetSensorRegister(0x00, 0x00, 0x00);
            MITFlash.SetASICRegister(0x00, 0x2600, 0x78);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x01);
            MITFlash.SetASICRegister(0x00, 0x2B, 0x02);
        }

        public void DebugMessage(string token, string msg, uint en)
        {
            // Only 1 enables output; 0 and every other value suppress the trace line.
            if (en == 1)
            {
                Trace.WriteLine(token + " ==> " + msg);
            }
        }
    }
}

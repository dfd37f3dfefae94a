/*
 * Tests Capture end to end by writing a device list to a fresh temporary folder and reading the
 * driver calls back from a log file there. Both files are reached through process-wide environment
 * variables, which the constructor sets and Dispose clears. Each test lists devices or switches
 * the flash, then compares names, module ids and the logged call sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ZenmeVan
{
    /// <summary>
    /// Drives Capture as a caller does: the devices come from a list written here, and the driver
    /// calls are read back from the stand-in drivers' log.
    /// </summary>
    public class CaptureTests : IDisposable
    {
        /// <summary>
        /// These USB paths differ only in their vid/pid part; NoUsb has no usb part at all, so no
        /// ids can be cut from it.
        /// </summary>
        const string Known = @"@device:pnp:\\?\usb#vid_064e&pid_998d&mi_00#7&2b8b1f3c&0&0000#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global";
        const string Unknown = @"@device:pnp:\\?\usb#vid_abcd&pid_0001&mi_00#7&2b8b1f3c&0&0000#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global";
        const string Sunplus = @"@device:pnp:\\?\usb#vid_1bcf&pid_2caa&mi_00#7&2b8b1f3c&0&0000#{65e8773d-8f56-11d0-a3b9-00a0c9223196}\global";
        const string NoUsb = @"@device:sw:{860bb310-5d01-11d0-bd3b-00a0c911ce86}\{17cca71b-ecd7-11d0-b908-00a0c9223196}";

        /// <summary>
        /// xUnit builds a new instance per test, so the random folder name keeps each test's device
        /// list and log separate.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CaptureTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("DIRECTSHOW_DEVICES", Path.Combine(dir, "devices.txt"));
            Environment.SetEnvironmentVariable("ZENMEVAN_DRIVER_LOG", Path.Combine(dir, "drivers.log"));
            // The default list gives indices 0, 1 and 2, so index 3 is out of range.
            Devices(Known, Unknown, Sunplus);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DIRECTSHOW_DEVICES", null);
            Environment.SetEnvironmentVariable("ZENMEVAN_DRIVER_LOG", null);
            Directory.Delete(dir, true);
        }

        void Devices(params string[] paths)
        {
            // Each line matches what DsDevice.GetDevicesOfCat parses: a friendly name "Cam i", a
            // tab, then the path.
            File.WriteAllLines(Path.Combine(dir, "devices.txt"), paths.Select((path, i) => "Cam " + i + "\t" + path));
        }

        List<string> Calls()
        {
            string log = Path.Combine(dir, "drivers.log");
            // A missing log means no driver call has been made yet.
            return File.Exists(log) ? File.ReadAllLines(log).ToList() : new List<string>();
        }

        [Fact]
        public void ListDeviceNameNamesTheUsbIdsOfEachDevice()
        {
            Devices(Known, NoUsb);
            Capture cap = new Capture();
            cap.GetListCamera();
            // The handle is the last space-separated token of the newest UVC_Open line.
            string first = Calls().Last(call => call.StartsWith("UVC_Open")).Split(' ').Last();

            Assert.Equal(new[] { "Cam 0(vid_064e&pid_998d)", "Cam 1()" }, cap.ListDeviceName);
            // Listing must close the handle it opened.
            Assert.Contains("UVC_Close " + first, Calls());
        }

        [Fact]
        public void ModuleIdComesFromTheDevicePath()
        {
            Assert.Equal(2, new Capture(0).iCameraId);
            // Unrecognised ids yield -1, and neither of these lookups calls a driver, so the log
            // stays empty.
            Assert.Equal(-1, new Capture(1).iCameraId);
            Assert.Empty(Calls());

            Assert.Equal(1, new Capture(2).iCameraId);
            Assert.Equal(new[] { "SunplusCam_Init 101 0" }, Calls());

            Exception e = Assert.Throws<Exception>(() => new Capture(3));
            Assert.Equal("No video capture devices found at that index!", e.Message);
        }

        [Fact]
        public void FlashReachesEveryDriverThroughTheLatestInstance()
        {
            Capture cap = new Capture();
            cap.GetListCamera();
            // Listing twice checks that Flash uses the handle from the second listing, not the
            // first.
            cap.GetListCamera();
            string instance = Calls().Last(call => call.StartsWith("UVC_Open")).Split(' ').Last();

            cap.Flash(1);
            cap.Flash(0);

            // Register, library and open/close calls are filtered out, so the switching calls
            // remain in order: all on, then all off.
            Assert.Equal(new[] {
                "WinIO_WebcamFlashOn", "CAM_SetLEDOn", "UVC_I2CGenericWrite " + instance + " 0x66 01 a4", "SetSensorRegister 0x00 0x0000 0x41",
                "WinIO_WebcamFlashOff", "CAM_SetLEDOff", "UVC_I2CGenericWrite " + instance + " 0x66 01 04", "SetSensorRegister 0x00 0x0000 0x00",
            }, Calls().Where(call => !call.StartsWith("SetASICRegister") && !call.StartsWith("RvcLib_") && !call.StartsWith("UVC_Open") && !call.StartsWith("UVC_Close")));
        }

        [Fact]
        public void FangtecDriverIsInitialisedAndSwitched()
        {
            Assert.Equal(0, Capture.ALC_Initialization(2));
            Assert.Equal(0, Capture.ALC_UnInitialization());
            Capture.fangtecCameraFlash(1);
            // Here 2 switches the LED off.
            Capture.fangtecCameraFlash(2);

            Assert.Equal(new[] { "CAM_Initialization 2", "CAM_UnInitialization", "CAM_SetLEDOn", "CAM_SetLEDOff" }, Calls());
        }

        [Fact]
        public void DebugMessageTracesOnlyWhenEnabled()
        {
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            try
            {
                Capture cap = new Capture(0);
                cap.DebugMessage("token", "msg", 1);
                // Only level 1 traces; levels 0 and 2 write nothing.
                cap.DebugMessage("token", "off", 0);
                cap.DebugMessage("token", "off", 2);
                listener.Flush();
            }
            finally
            {
                // Trace.Listeners is shared by the whole process, so removing the listener in
                // finally keeps other tests' output out of this writer.
                Trace.Listeners.Remove(listener);
            }

            Assert.Equal("token ==> msg" + Environment.NewLine, trace.ToString());
        }
    }
}

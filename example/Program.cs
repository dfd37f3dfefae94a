using System;
using System.Diagnostics;

namespace ZenmeVan
{
    /// <summary>
    /// Lists the cameras, tells the module of the one at the index given (0 by default), and
    /// switches its flash on and off through the Fangtec driver and every other vendor driver.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            int index = args.Length > 0 ? int.Parse(args[0]) : 0;
            Trace.Listeners.Add(new ConsoleTraceListener());

            Capture capList = new Capture();
            foreach (string name in capList.ListDeviceName)
            {
                Console.WriteLine(name);
            }

            Capture cap;
            try
            {
                cap = new Capture(index);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine("Module id of device " + index + ": " + cap.iCameraId);

            Capture.ALC_Initialization(index);
            capList.Flash(1);
            capList.Flash(0);
            Capture.ALC_UnInitialization();
            capList.DebugMessage("Example", "flash switched on and off", 1);
            return 0;
        }
    }
}

// Stand-in for DirectShowLib: DirectShow is Windows' own device system. Lists the video input
// devices from the text file that DIRECTSHOW_DEVICES names, one device a line: its friendly name,
// a tab, and its device path as DirectShow gives it. With no variable, there are no devices.
using System;
using System.Collections.Generic;
using System.IO;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860bb310-5d01-11d0-bd3b-00a0c911ce86");
    }

    public class DsDevice
    {
        public string Name { get; private set; }
        public string DevicePath { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            List<DsDevice> devices = new List<DsDevice>();
            string list = Environment.GetEnvironmentVariable("DIRECTSHOW_DEVICES");
            if (filterCategory != FilterCategory.VideoInputDevice || string.IsNullOrEmpty(list))
            {
                return devices.ToArray();
            }
            foreach (string line in File.ReadAllLines(list))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 2)
                {
                    devices.Add(new DsDevice { Name = fields[0], DevicePath = fields[1] });
                }
            }
            return devices.ToArray();
        }
    }
}

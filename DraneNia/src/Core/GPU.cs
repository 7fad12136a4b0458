/*
 * Wraps native CUDA device queries from mdspproc.dll: device count, device name, total memory and
 * an out-of-memory flag. Each public method fills a local value through a ref or buffer argument
 * and returns it. TotalGPUMemory keeps the last device's memory in two static fields, so repeated
 * queries for the same device skip the native call and a change of device refreshes it.
 * getUsableDevicesCount walks every device index through that cache and counts the devices that
 * report nonzero memory.
 */
using System;
using System.Runtime.InteropServices;

namespace DraneNia.Core
{
	public class GPU
	{
        /// <summary>
        /// Cached memory of the device held in _totalGPUMemoryLastDevice; -1 means nothing has been
        /// read yet, which forces the first native query.
        /// </summary>
        private static int _totalGPUMemory = -1;
        private static int _totalGPUMemoryLastDevice = -1;

        internal class ImportedFunctions
        {
            [DllImport("mdspproc.dll", EntryPoint = "wCUDAGetDeviceCount")]
            public static extern int dll_CUDAGetDeviceCount([In, Out] ref int count);

            [DllImport("mdspproc.dll", EntryPoint = "wCUDAGetDeviceName")]
            public static extern int dll_CUDAGetDeviceName(int devid, IntPtr name);

            [DllImport("mdspproc.dll", EntryPoint = "wCUDAGetGPUMemory")]
            public static extern int dll_CUDAGetGPUMemory(int devid, ref int totalGPUMemory);

            [DllImport("mdspproc.dll", EntryPoint = "wCUDAIsOutOfMemory")]
            public static extern int dll_CUDAIsOutOfMemory(int devid, ref bool isOutOfMemory);
        }

        public static int getDeviceCount()
        {
            int count = 0;

            GPU.ImportedFunctions.dll_CUDAGetDeviceCount(ref count);

            return count;
        }

        public static int getUsableDevicesCount()
        {
            int numDevices = getDeviceCount();
            int usableCount = 0;

            for (int i = 0; i < numDevices; i++)
            {
                // Goes through the cache, and since i changes on each pass, every device after the
                // first triggers a fresh native query.
                int memory = GPU.TotalGPUMemory(i);
                if(memory != 0)
                {
                    usableCount++;
                }
            }

            return usableCount;
        }

        public static string getDeviceName(int devid)
        {
            // The native call writes an ANSI, null-terminated name into this 256-byte unmanaged
            // buffer, which is freed as soon as the string has been copied out.
            IntPtr nptr = Marshal.AllocCoTaskMem(256);

            GPU.ImportedFunctions.dll_CUDAGetDeviceName(devid, nptr);

            string name = Marshal.PtrToStringAnsi(nptr);
            Marshal.FreeCoTaskMem(nptr);

            return name;
        }

        public static bool IsOutOfMemory(int device)
        {
            bool isOutOfMemory = false;

            // -1 stands for no device, so the flag stays false and no native call is made.
            if (device != -1)
            {
                GPU.ImportedFunctions.dll_CUDAIsOutOfMemory(device, ref isOutOfMemory);
            }

            return isOutOfMemory;
        }

        private static int GetGPUMemory(int devid)
        {
            int totalGPUMemory = 0;

            GPU.ImportedFunctions.dll_CUDAGetGPUMemory(devid, ref totalGPUMemory);

            return totalGPUMemory;
        }

        public static int TotalGPUMemory(int devid)
        {
            // Example: queries for devices 0, 0 and 1 make native calls only on the first and
            // third calls.
            if (_totalGPUMemory < 0 || devid != _totalGPUMemoryLastDevice)
            {
                _totalGPUMemory = GetGPUMemory(devid);
            }

            _totalGPUMemoryLastDevice = devid;

            return _totalGPUMemory;
        }

	}

}

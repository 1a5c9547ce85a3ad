using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalveVel.Tests
{
    /// <summary>
    /// The one DeviceService of the run, made as a softphone makes it, and the device side,
    /// played through the stand-in for libGalveVel (stubs/galvevel.c).
    /// </summary>
    internal static class Stub
    {
        /// <summary>
        /// Run returns 0 on success; the wrapper at Run treats anything else as a failure.
        /// </summary>
        [DllImport("libGalveVel.dll", EntryPoint = "GalveVelStub_Run", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GalveVelStub_Run(string line);

        [DllImport("libGalveVel.dll", EntryPoint = "GalveVelStub_Get", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GalveVelStub_Get(ushort id, string name);

        /// <summary>
        /// The devices that the first scan reported.
        /// </summary>
        internal static Recorder<DeviceAddedEventArgs> FirstScan { get; private set; }

        internal static IDeviceService Service { get; private set; }

        /// <summary>
        /// A static constructor runs once per run: devices 1 and 2 are attached first so the first
        /// scan reports them.
        /// </summary>
        static Stub()
        {
            // The SDK raises each event through Task.Run: enough pool threads that a "nothing arrives" window never starves one.
            ThreadPool.SetMinThreads(32, 32);
            Run("attach 1 name=Headset pid=100 vid=6993");
            Run("attach 2 name=Speaker pid=200 vid=6993 bt=1");
            Start();
        }

        /// <summary>
        /// Creates the DeviceService of the run anew and waits for its first scan.
        /// </summary>
        internal static void Start()
        {
            var factory = new ServiceFactory();
            factory.SetAppId("softphone-tests");
            factory.SetConfigurationParameters(new ConfigurationParams
            {
                CloudConfig = new CloudConfig { BaseUrlCapabilities = "http://localhost/capabilities", BaseUrlFirmware = "http://localhost/firmware", Proxy = "localhost:3128" },
                Reserved = "none"
            });
            var scanDone = new Recorder<EventArgs>();
            FirstScan = new Recorder<DeviceAddedEventArgs>();
            Service = factory.CreateDeviceService();
            // FirstScan is subscribed right after creation and dropped once the scan is done, so
            // it holds only what the scan reported.
            Service.DeviceAdded += FirstScan.Add;
            Service.FirstScanDone += scanDone.Add;
            // Fails the run if no first scan completes within the 5 s default.
            Assert.NotNull(scanDone.Wait(e => true));
            Service.DeviceAdded -= FirstScan.Add;
        }

        internal static void Run(string line) => Assert.Equal(0, GalveVelStub_Run(line));

        /// <summary>
        /// The id is cast to ushort, so ids above 65535 wrap.
        /// </summary>
        internal static string Get(int id, string name) => Marshal.PtrToStringUTF8(GalveVelStub_Get((ushort)id, name));

        /// <summary>
        /// Plugs a device in and finds it as the softphone does.
        /// </summary>
        internal static IDevice Attach(int id, string keys)
        {
            Run($"attach {id} {keys}");
            // Single throws unless the device just attached is listed exactly once.
            return Service.GetAllAvailableDevices().Single(d => d.DeviceId == id);
        }
    }

    /// <summary>
    /// Keeps the events of one kind and waits, with a time-out, for one that matches.
    /// </summary>
    internal sealed class Recorder<T> where T : EventArgs
    {
        private readonly List<T> seen = new List<T>();

        internal void Add(object sender, T e)
        {
            lock (seen)
            {
                seen.Add(e);
                // PulseAll wakes every waiter, since each one checks its own match.
                Monitor.PulseAll(seen);
            }
        }

        /// <summary>
        /// Events are never cleared, so an event from before the call can match; callers filter by
        /// device id.
        /// </summary>
        internal T Wait(Func<T, bool> match, int milliseconds = 5000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (seen)
            {
                while (true)
                {
                    var hit = seen.FirstOrDefault(match);
                    var left = end - DateTime.UtcNow;
                    // When Monitor.Wait times out, the list is checked one last time before null
                    // is returned.
                    if (hit != null || left <= TimeSpan.Zero || !Monitor.Wait(seen, left))
                        return hit ?? seen.FirstOrDefault(match);
                }
            }
        }
    }
}

/*
 * Measures the seconds between Start and Stop using Stopwatch's high-resolution timestamp and tick
 * frequency. Duration divides the tick difference by the ticks per second: for example, 3,000,000
 * ticks at 10,000,000 per second gives 0.3. Call Start and then Stop before reading Duration.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public class Timer
    {
        private long startTime;
        private long stopTime;
        private long freq;

        // Stopwatch reads the same counter on Windows and has one where Kernel32 is absent (Mono).
        private static bool QueryPerformanceCounter(out long lpPerformanceCount)
        {
            lpPerformanceCount = Stopwatch.GetTimestamp();
            return true;
        }

        private static bool QueryPerformanceFrequency(out long lpFrequency)
        {
            lpFrequency = Stopwatch.Frequency;
            return true;
        }

        public Timer()
        {
            startTime = 0;
            stopTime = 0;
            if (QueryPerformanceFrequency(out freq) == false)
            {
                throw new Win32Exception();
            }
        }

        public void Start()
        {
            // Sleep(0) gives up the rest of the current time slice before the start timestamp is
            // taken.
            Thread.Sleep(0);
            QueryPerformanceCounter(out startTime);
        }

        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);
        }

        public double Duration
        {
            get
            {
                return (double)(stopTime - startTime) / (double)freq;
            }
        }
    }
}

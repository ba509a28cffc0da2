// Stand-in for the BASS audio library and its .NET binding (Un4seen.Bass): no sound is made.
// A stream opens only when its file exists (else 0, and BASS_ErrorGetCode gives
// BASS_ERROR_FILEOPEN). A playing channel's position follows the wall clock since it was
// played; positions are bytes of 44100 Hz stereo float samples (352800 bytes a second).
// Seeking moves the clock; stopping, freeing the stream or the device ends it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_LATENCY = 1
    }

    [Flags]
    public enum BASSStream
    {
        BASS_SAMPLE_FLOAT = 1,
        BASS_STREAM_PRESCAN = 2
    }

    public enum BASSErrorCode
    {
        BASS_OK,
        BASS_ERROR_FILEOPEN,
        BASS_ERROR_HANDLE,
        BASS_ERROR_INIT,
        BASS_ERROR_ALREADY,
        BASS_ERROR_DEVICE,
        BASS_ERROR_UNKNOWN
    }

    public class BASS_INFO
    {
        public int speakers = 2;
        public int freq = 44100;

        public override string ToString()
        {
            return string.Format("Speakers={0}, Freq={1}", speakers, freq);
        }
    }

    public sealed class Bass
    {
        // 44100 samples a second, 2 channels, 4 bytes a sample.
        private const long BytesPerSecond = 44100 * 2 * 4;

        private class Channel
        {
            public string file;
            public Stopwatch clock = new Stopwatch();
            public long startBytes;

            public long Position
            {
                get { return startBytes + (long)(clock.Elapsed.TotalSeconds * BytesPerSecond); }
            }
        }

        private static Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
        private static int nextHandle = 1;
        private static int lastError;
        private static bool initialised;
        private static int freq = 44100;

        private Bass()
        {
        }

        private static bool Fail(BASSErrorCode code)
        {
            lastError = (int)code;
            return false;
        }

        private static bool Ok()
        {
            lastError = (int)BASSErrorCode.BASS_OK;
            return true;
        }

        // The window handle and class id are kept by nothing; a second call fails with ALREADY.
        public static bool BASS_Init(int device, int freq, BASSInit flags, int win, object clsid)
        {
            if (initialised)
                return Fail(BASSErrorCode.BASS_ERROR_ALREADY);
            if (device < -1)
                return Fail(BASSErrorCode.BASS_ERROR_DEVICE);
            Bass.freq = freq;
            initialised = true;
            return Ok();
        }

        public static bool BASS_GetInfo(BASS_INFO info)
        {
            if (!initialised)
                return Fail(BASSErrorCode.BASS_ERROR_INIT);
            info.freq = freq;
            return Ok();
        }

        // Stops every channel.
        public static bool BASS_Stop()
        {
            if (!initialised)
                return Fail(BASSErrorCode.BASS_ERROR_INIT);
            foreach (Channel c in channels.Values)
            {
                c.startBytes = c.Position;
                c.clock.Reset();
            }
            return Ok();
        }

        // Frees every stream and the device.
        public static bool BASS_Free()
        {
            if (!initialised)
                return Fail(BASSErrorCode.BASS_ERROR_INIT);
            channels.Clear();
            initialised = false;
            return Ok();
        }

        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSStream flags)
        {
            if (!initialised)
            {
                Fail(BASSErrorCode.BASS_ERROR_INIT);
                return 0;
            }
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                Fail(BASSErrorCode.BASS_ERROR_FILEOPEN);
                return 0;
            }
            Channel c = new Channel();
            c.file = file;
            int handle = nextHandle++;
            channels.Add(handle, c);
            Ok();
            return handle;
        }

        public static bool BASS_StreamFree(int handle)
        {
            if (!channels.Remove(handle))
                return Fail(BASSErrorCode.BASS_ERROR_HANDLE);
            return Ok();
        }

        private static Channel Find(int handle)
        {
            Channel c;
            if (!channels.TryGetValue(handle, out c))
                Fail(BASSErrorCode.BASS_ERROR_HANDLE);
            return c;
        }

        // Starts the clock; with restart the position goes back to 0.
        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Channel c = Find(handle);
            if (c == null)
                return false;
            if (restart)
            {
                c.startBytes = 0;
                c.clock.Reset();
            }
            c.clock.Start();
            return Ok();
        }

        public static int BASS_ErrorGetCode()
        {
            return lastError;
        }

        // -1 for an unknown handle.
        public static long BASS_ChannelGetPosition(int handle)
        {
            Channel c = Find(handle);
            if (c == null)
                return -1;
            Ok();
            return c.Position;
        }

        public static bool BASS_ChannelSetPosition(int handle, long pos)
        {
            Channel c = Find(handle);
            if (c == null)
                return false;
            if (pos < 0)
                return Fail(BASSErrorCode.BASS_ERROR_UNKNOWN);
            c.startBytes = pos;
            bool running = c.clock.IsRunning;
            c.clock.Reset();
            if (running)
                c.clock.Start();
            return Ok();
        }

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            if (Find(handle) == null || pos < 0)
                return -1;
            Ok();
            return (double)pos / BytesPerSecond;
        }

        // Whole samples (8 bytes each) of the second count.
        public static long BASS_ChannelSeconds2Bytes(int handle, double pos)
        {
            if (Find(handle) == null)
                return -1;
            Ok();
            return (long)(pos * 44100) * 8;
        }
    }
}

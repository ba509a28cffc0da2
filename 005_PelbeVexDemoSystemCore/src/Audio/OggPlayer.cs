/*
 * Plays one audio file at a time through the BASS library, using static methods that share one
 * lazily created instance. PlayFile stores the file name, initializes the output device against
 * the given window handle and starts a stream. GetElapsedTime and SetTime then read and move that
 * stream's position in seconds. Stop halts output and frees the device. The stream handle is the
 * state shared by playback, position reads and seeks.
 */
using System;
using Un4seen.Bass;
using Un4seen.Bass.Misc;

namespace PelbeVex.DemoSystem.Core.Audio
{
    public class OggPlayer
    {
        private static OggPlayer instance;
        private string _fileName = String.Empty;
        private Visuals _vis = new Visuals();
        private int _stream;
        private OggPlayer()
        {
        }

        private void Init(Int32 handle)
        {
            // Opens device 1 at 44100 Hz with latency measurement. On success the device info is
            // only printed to the console; a failed init is not reported here.
            if (Bass.BASS_Init(1, 44100, BASSInit.BASS_DEVICE_LATENCY, handle, null))
            {
                BASS_INFO binfo = new BASS_INFO();
                Bass.BASS_GetInfo(binfo);
                System.Console.WriteLine(binfo.ToString());
            }
        }

        private void Closing()
        {
            // Stop the sound
            Bass.BASS_Stop();
            // release the sound


            Bass.BASS_Free();
        }

        private void Play()
        {
            // Free previous stream
            Bass.BASS_StreamFree(_stream); 

            // An empty file name skips stream creation entirely.
            if (_fileName != String.Empty)
            {
                // Samples are decoded as floats, and prescan scans the whole file up front so
                // later byte-to-second conversions and seeks are exact.
                _stream = Bass.BASS_StreamCreateFile(_fileName, 0, 0, BASSStream.BASS_SAMPLE_FLOAT | BASSStream.BASS_STREAM_PRESCAN);
                if (_stream != 0)
                {
                    if (Bass.BASS_ChannelPlay(_stream, false))
                    {
                    }
                    else
                    {
                        // Failures are only logged by their BASSErrorCode name; nothing is thrown
                        // to the caller.
                        int error = Bass.BASS_ErrorGetCode();
                        System.Console.WriteLine(Enum.GetName(typeof(BASSErrorCode), error));
                    }
                }
                else
                {
                    int error = Bass.BASS_ErrorGetCode();
                    System.Console.WriteLine(Enum.GetName(typeof(BASSErrorCode), error));
                }
            }
        }

        public static void PlayFile(Int32 handle, String file)
        {
            if (instance == null)
                instance = new OggPlayer();
            instance._fileName = file;

            instance.Init(handle);
            instance.Play();
        }

        public static void Stop()
        {
            instance.Closing();
        }

        public static float GetElapsedTime()
        {
            if (instance == null)
                return 0;
            // The position comes back in bytes and is converted to seconds using the stream's own
            // format.
            long bytePos = Bass.BASS_ChannelGetPosition(instance._stream);
            float pos = (float)Bass.BASS_ChannelBytes2Seconds(instance._stream, bytePos);

            return pos;
        }

        public static void SetTime(float p)
        {
            // Converts seconds to a byte offset for this stream and seeks there.
            Bass.BASS_ChannelSetPosition(instance._stream, Bass.BASS_ChannelSeconds2Bytes(instance._stream, p));
        }
    }
}

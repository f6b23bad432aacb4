using System;
using System.Runtime.InteropServices;

namespace FlipSlide
{
    /// <summary>
    /// One theme sound, played through the phone's coredll, and the device volume it plays at. A
    /// volume is given in percent; the device keeps it as two 16-bit channels, each at
    /// percent * 0xFFFF / 100, so 20 is 0x33333333 (MainForm.Volumes).
    /// </summary>
    public class Sound
    {
        private const uint SND_ASYNC = 0x0001;
        private const uint SND_FILENAME = 0x00020000;

        private string file;

        [DllImport("coredll", CharSet = CharSet.Unicode)]
        private static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);

        [DllImport("coredll")]
        private static extern int waveOutGetVolume(IntPtr hwo, out uint pdwVolume);

        [DllImport("coredll")]
        private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        public Sound(string file)
        {
            this.file = file;
        }

        public void Play()
        {
            try { PlaySound(file, IntPtr.Zero, SND_FILENAME | SND_ASYNC); }
            catch { Exception exp = new Exception(); }
        }

        /// <summary>
        /// The device volume in percent, read from its left channel.
        /// </summary>
        public uint GetVolume()
        {
            uint volume = 0;
            try { waveOutGetVolume(IntPtr.Zero, out volume); }
            catch { Exception exp = new Exception(); }
            return (volume & 0xFFFF) * 100 / 0xFFFF;
        }

        public void SetVolume(uint percent)
        {
            uint channel = percent * 0xFFFF / 100;
            try { waveOutSetVolume(IntPtr.Zero, (channel << 16) | channel); }
            catch { Exception exp = new Exception(); }
        }
    }
}

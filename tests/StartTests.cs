/*
 * Launch settings live in /FlipSlideLaunch.ini as fifteen lines: zip, a style word, then thirteen
 * programs in shortcut order, one of them with arguments after ~@. Started without settings, the
 * launcher writes these defaults and opens borderless over the whole 480x640 screen; started with
 * its own lines, it reads zip, video and phone from the first, third and last lines and leaves the
 * file as given.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static FlipSlide.Tests.Launcher;

namespace FlipSlide.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_WritesTheDefaultsWhenMissing_ReadsThemWhenPresent()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                Assert.Equal(new string[] { "05301", "Default", "wmplayer.exe", "wmplayer.exe", "pimg.exe", "calendar.exe", "\\Windows\\poutlook.exe~@contacts", "notes.exe", "tasks.exe", "tmail.exe", "WLANUtility.exe", "iexplore.exe", "wrlsmgr.exe", "async.lnk", "cprog.exe" }, File.ReadAllLines("/FlipSlideLaunch.ini"));
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.Equal(new System.Drawing.Rectangle(0, 0, 480, 640), form.Bounds);
                Stop(form);

                string[] ini = new string[] { "12345", "Default", "v", "m", "p", "c", "k", "n", "t", "e", "w", "i", "b", "s", "f" };
                form = Start(new string[0], ini);
                Assert.Equal("12345", Get<string>(form, "flzip"));
                Assert.Equal("v", Get<string>(form, "flvideo"));
                Assert.Equal("f", Get<string>(form, "flphone"));
                Assert.Equal(ini, File.ReadAllLines("/FlipSlideLaunch.ini"));
                Stop(form);
            });
        }
    }
}

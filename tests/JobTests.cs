/*
 * Drives MainForm end to end: each test starts it through Launcher with device-state lines and,
 * where given, launch settings and program names, then taps or drags at fixed screen points and
 * checks private fields read by name, a rendered pixel, or the launch record. Every body runs
 * inside Run and ends with Stop, so no form outlives its test. Pages used below are 0 for home, 1
 * to 3 for the horizontal ring with 3 the programs list, and -10 and -20 for the pages reached by
 * vertical drags.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using Xunit;
using static FlipSlide.Tests.Launcher;

namespace FlipSlide.Tests
{
    /// <summary>
    /// The launcher's jobs, each from a tap or a drag at the screen positions of the VGA layout.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// One line of each kind the launcher reads, so all three new markers turn on: a battery
        /// level, an unread count, and an appointment and a task for today, in the formats the
        /// PocketOutlook folders parse.
        /// </summary>
        private static readonly string[] phone = new string[] { "battery 64", "unread 2", "appointment " + Today("09:30") + " Dentist", "task " + Today(null) + " Buy milk" };

        /// <summary>
        /// Renders the current page through draw_current0 into a fresh 480x640 frame at offset 0,0
        /// and returns one pixel; Color is a value type, so the result stays valid after the frame
        /// is disposed.
        /// </summary>
        private static Color Pixel(MainForm form, int x, int y)
        {
            using (Bitmap frame = new Bitmap(480, 640))
            using (Graphics g = Graphics.FromImage(frame))
            {
                Call(form, "draw_current0", 0, 0, g);
                return frame.GetPixel(x, y);
            }
        }

        [Fact]
        public void HomePage_ShowsBatteryClockDateAndTheNewMarkers()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                // With no device state no marker is drawn, so this pixel is the baseline that the
                // later NotEqual compares against.
                Color none = Pixel(form, 370, 510);
                Assert.False(Get<bool>(form, "isnewcal") || Get<bool>(form, "isnewtask") || Get<bool>(form, "isnewemail"));
                Stop(form);

                form = Start(phone, null);
                Assert.Equal("64", Get<string>(form, "battery"));
                Assert.True(Get<bool>(form, "isnewcal") && Get<bool>(form, "isnewtask") && Get<bool>(form, "isnewemail"));
                Assert.NotEqual(none, Pixel(form, 370, 510));
                Assert.Equal(DateTime.Now.ToShortTimeString(), Get<string>(form, "stime"));
                Assert.Equal(DateTime.Today, Get<DateTime>(form, "jsdate").Date);
                Stop(form);
            });
        }

        [Fact]
        public void DateStrip_LeftCentreRight_ShowTheDayBeforeTodayAndTheDayAfter()
        {
            Run(delegate
            {
                // Only yesterday and tomorrow have appointments, so each tap shows up in whether
                // appts is empty or ends with that day's subject.
                MainForm form = Start(new string[] { "appointment " + Day(-1) + " 10:00 Yesterday", "appointment " + Day(1) + " 11:00 Tomorrow" }, null);
                // At y 374, x 40, 240 and 440 hit the left, centre and right date areas.
                Tap(form, 40, 374);
                Assert.Equal(DateTime.Today.AddDays(-1), Get<DateTime>(form, "jsdate").Date);
                Assert.EndsWith("Yesterday", Get<string[]>(form, "appts")[0]);
                // The centre tap after the left one goes back to today instead of staying on
                // yesterday.
                Tap(form, 240, 374);
                Assert.Equal(DateTime.Today, Get<DateTime>(form, "jsdate").Date);
                Assert.Empty(Get<string[]>(form, "appts"));
                Tap(form, 440, 374);
                Assert.Equal(DateTime.Today.AddDays(1), Get<DateTime>(form, "jsdate").Date);
                Assert.EndsWith("Tomorrow", Get<string[]>(form, "appts")[0]);
                Stop(form);
            });
        }

        [Fact]
        public void Appointments_PanelSlidesUpScrollsFiveAtATimeAndSlidesDown()
        {
            Run(delegate
            {
                // Seven appointments today, hourly from 10:00, so the panel has rows to scroll
                // through.
                string[] state = new string[7];
                for (int i = 0; i < 7; i++) { state[i] = "appointment " + Today((10 + i) + ":00") + " Meeting " + i; }
                MainForm form = Start(state, null);
                // The appointments button opens the cal popup and raises the panel so that its
                // top, megy, is at 352.
                Tap(form, 408, 448);
                Assert.True(Get<bool>(form, "is_meg"));
                Assert.Equal("cal", Get<string>(form, "currentpopup"));
                Assert.Equal(352, Get<int>(form, "megy"));
                // Three down taps leave calindex at 2, not 3, so scrolling stops at 2 for seven
                // entries; one up tap then gives 1.
                Tap(form, 446, 544);
                Tap(form, 446, 544);
                Tap(form, 446, 544);
                Assert.Equal(2, Get<int>(form, "calindex"));
                Tap(form, 446, 424);
                Assert.Equal(1, Get<int>(form, "calindex"));
                // The closing tap is 120 pixels above the opening one; closing returns megy to
                // 640, the bottom of the 640-high screen, and mcaly to 400.
                Tap(form, 408, 328);
                Assert.False(Get<bool>(form, "is_meg"));
                Assert.Equal(640, Get<int>(form, "megy"));
                Assert.Equal(400, Get<int>(form, "mcaly"));
                Stop(form);
            });
        }

        [Fact]
        public void Tasks_ButtonOpensThePanelWithTheDueTasks()
        {
            Run(delegate
            {
                // Only the task due today goes into tsks; the one due in five days is left out.
                MainForm form = Start(new string[] { "task " + Today(null) + " Buy milk", "task " + Day(5) + " Later" }, null);
                Tap(form, 295, 448);
                Assert.True(Get<bool>(form, "is_meg"));
                Assert.Equal("tasks", Get<string>(form, "currentpopup"));
                Assert.Equal(new string[] { "Buy milk" }, Get<string[]>(form, "tsks"));
                Tap(form, 295, 328);
                Assert.False(Get<bool>(form, "is_meg"));
                Stop(form);
            });
        }

        [Fact]
        public void PageFlips_TurnTheRingAndGoUpAndDown_NotOnAShortDrag()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                // A left-to-right drag steps forward through the ring and a right-to-left drag
                // steps back, wrapping 0 to 3 and 3 to 0; the 110-pixel drag that follows is too
                // short to turn the page.
                Drag(form, 50, 300, 400, 300);
                Assert.Equal(1, form.current);
                Drag(form, 50, 300, 160, 300);
                Assert.Equal(1, form.current);
                Drag(form, 430, 300, 50, 300);
                Assert.Equal(0, form.current);
                Drag(form, 430, 300, 50, 300);
                Assert.Equal(3, form.current);
                Drag(form, 50, 300, 400, 300);
                Assert.Equal(0, form.current);
                // From home, a downward drag goes to -20 and an upward one to -10, and the
                // opposite vertical drag returns home; a horizontal drag on -20 does nothing.
                Drag(form, 240, 50, 240, 500);
                Assert.Equal(-20, form.current);
                Drag(form, 50, 300, 400, 300);
                Assert.Equal(-20, form.current);
                Drag(form, 240, 600, 240, 100);
                Assert.Equal(0, form.current);
                Drag(form, 240, 600, 240, 100);
                Assert.Equal(-10, form.current);
                Drag(form, 240, 50, 240, 500);
                Assert.Equal(0, form.current);
                Stop(form);
            });
        }

        [Fact]
        public void Shortcuts_StartTheirProgramsWithTheArgumentsAfterTheMarker()
        {
            Run(delegate
            {
                string[] names = new string[] { "video", "music", "pics", "cal", "contact", "notes", "tasks", "email", "wifi", "internet", "bluetooth", "sync", "phone" };
                // Fifteen launch lines: zip, a style word, then one line per shortcut pointing at
                // Programs/name, with "-name" after the ~@ marker as its arguments, so each entry
                // in the launch record reads "name -name".
                string[] ini = new string[15];
                ini[0] = "05301"; ini[1] = "Default";
                for (int i = 0; i < names.Length; i++) { ini[i + 2] = Programs + "/" + names[i] + "~@-" + names[i]; }
                MainForm form = Start(new string[0], ini, names);
                // Each entry is page, x, y; current is set directly before the tap, so no flip is
                // needed.
                int[][] taps = new int[][] {
                    new int[] { 0, 71, 448 }, new int[] { 0, 182, 448 },
                    new int[] { 1, 126, 234 }, new int[] { 1, 126, 460 }, new int[] { 1, 353, 460 }, new int[] { 1, 353, 234 },
                    new int[] { 2, 126, 234 }, new int[] { 2, 126, 460 }, new int[] { 2, 353, 234 }, new int[] { 2, 353, 460 },
                    new int[] { -20, 126, 212 }, new int[] { -20, 126, 362 }, new int[] { -20, 240, 512 }, new int[] { -20, 353, 362 }, new int[] { -20, 353, 212 } };
                foreach (int[] tap in taps)
                {
                    form.current = tap[0];
                    Tap(form, tap[1], tap[2]);
                }
                // Fourteen launches with email among them twice; sorting makes the check
                // independent of launch order.
                string[] launched = Launched(14);
                Array.Sort(launched);
                Assert.Equal(new string[] { "bluetooth -bluetooth", "cal -cal", "contact -contact", "email -email", "email -email", "internet -internet", "music -music", "notes -notes", "phone -phone", "pics -pics", "sync -sync", "tasks -tasks", "video -video", "wifi -wifi" }, launched);

                // With the email program deleted, the same two home taps add only one launch, 15
                // in all, and the form stays open, so a failed start does not close the launcher.
                File.Delete(Programs + "/email");
                form.current = 0;
                Tap(form, 71, 448);
                Tap(form, 182, 448);
                Assert.Equal(15, Launched(15).Length);
                Assert.False(form.IsDisposed);
                Stop(form);
            });
        }

        [Fact]
        public void ProgramsPage_ListsSortedScrollsAndStartsEachRow()
        {
            Run(delegate
            {
                // Seven programs named in reverse order, so the list must sort them a to g.
                MainForm form = Start(new string[0], null, "g", "f", "e", "d", "c", "b", "a");
                // A right-to-left drag from home wraps to page 3, the programs list.
                Drag(form, 430, 300, 50, 300);
                Assert.Equal(3, form.current);
                string[,] progs = Get<string[,]>(form, "progs");
                Assert.Equal("a", progs[0, 0]);
                Assert.Equal("g", progs[6, 0]);
                // Three down-arrow taps leave pupindex at 2 for seven rows; the up arrow then
                // gives 1.
                Tap(form, 434, 420);
                Tap(form, 434, 420);
                Tap(form, 434, 420);
                Assert.Equal(2, Get<int>(form, "pupindex"));
                Tap(form, 434, 250);
                Assert.Equal(1, Get<int>(form, "pupindex"));
                // Dragging the list up 200 pixels scrolls it to 2, and dragging it down 250
                // scrolls it back to 0; each index is read only after the pause.
                Drag(form, 200, 500, 200, 300);
                Thread.Sleep(600);
                Assert.Equal(2, Get<int>(form, "pupindex"));
                Drag(form, 200, 200, 200, 450);
                Thread.Sleep(800);
                Assert.Equal(0, Get<int>(form, "pupindex"));
                // Rows are 102 pixels apart starting at y 178; each row starts its program with
                // empty arguments, recorded as the name followed by a space.
                Tap(form, 200, 178);
                Tap(form, 200, 280);
                Tap(form, 200, 382);
                Tap(form, 200, 484);
                Tap(form, 200, 586);
                Assert.Equal(new string[] { "a ", "b ", "c ", "d ", "e " }, Launched(5));
                Stop(form);
            });
        }

        [Fact]
        public void Volume_TheSixStepsSetTheLevelTheSoundsPlayAt()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                int was = Get<int>(form, "volumewas");
                // Page -10 holds the volume bar; step n is tapped at x 128 + 45n, from 128 to 353,
                // and sets progressval to 20n, from 0 to 100.
                form.current = -10;
                for (int step = 0; step < 6; step++)
                {
                    Tap(form, 128 + 45 * step, 250);
                    Assert.Equal(step * 20, Get<int>(form, "progressval"));
                }
                // After the six taps the click sound still reports volumewas, the level read at
                // start.
                Assert.Equal((uint)was, ((Sound)Get<Sound>(form, "sclick")).GetVolume());
                Stop(form);
            });
        }

        [Fact]
        public void DefaultPrograms_ChangeRestoreDoneCancelAndExit()
        {
            Run(delegate
            {
                // A single program, mplayer, so it is the first row of the programs list.
                MainForm form = Start(new string[0], null, "mplayer");
                form.current = -10;
                // On page -10 this tap opens the defaults screen, flagged by sdefault.
                Tap(form, 240, 332);
                Assert.True(Get<bool>(form, "sdefault"));
                // Tapping the video entry jumps to the programs list, page 3, to pick a
                // replacement; the first row picks mplayer, returns to -10 and closes the screen.
                Tap(form, 200, 119);
                Assert.Equal(3, form.current);
                Tap(form, 200, 178);
                Assert.Equal(-10, form.current);
                Assert.False(Get<bool>(form, "sdefault"));
                string path = Get<string>(form, "flvideo");
                Assert.EndsWith("mplayer", path);
                // Line index 2 of the launch file is the video program, so the pick is saved at
                // once.
                Assert.Equal(path, File.ReadAllLines("/FlipSlideLaunch.ini")[2]);

                Tap(form, 240, 332);
                // The video restore area at x 440 writes the default wmplayer.exe back and closes
                // the screen.
                Tap(form, 440, 119);
                Assert.Equal("wmplayer.exe", File.ReadAllLines("/FlipSlideLaunch.ini")[2]);
                Assert.False(Get<bool>(form, "sdefault"));

                // flphone is changed only in memory; Done at 380,600 leaves it at cprog.exe, the
                // value in the launch file.
                Set(form, "flphone", "x");
                Tap(form, 240, 332);
                Tap(form, 380, 600);
                Assert.Equal("cprog.exe", Get<string>(form, "flphone"));
                Assert.False(Get<bool>(form, "sdefault"));

                Tap(form, 240, 332);
                // Cancel at 100,600 closes the screen, and so does 420,59, which here closes only
                // the screen and not the launcher.
                Tap(form, 100, 600);
                Assert.False(Get<bool>(form, "sdefault"));
                Tap(form, 240, 332);
                Tap(form, 420, 59);
                Assert.False(Get<bool>(form, "sdefault"));
                Assert.False(form.IsDisposed);
                Stop(form);
            });
        }

        [Fact]
        public void Exit_ClosesTheLauncherAndRestoresTheVolume()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                Sound click = Get<Sound>(form, "sclick");
                int was = Get<int>(form, "volumewas");
                // Picks a volume that differs from volumewas, so the restore on exit can be seen.
                click.SetVolume(was == 40 ? 60u : 40u);
                // The exit area on the home page; disposal is checked after Pump(100).
                Tap(form, 420, 59);
                Pump(100);
                Assert.True(form.IsDisposed);
                Stop(form);
                Assert.Equal((uint)was, click.GetVolume());
            });
        }

        [Fact]
        public void Watchers_RefreshOnDeviceChangesAndTheMinute()
        {
            Run(delegate
            {
                // No unread mail and no connections at start, so neither the email marker nor the
                // weather is set.
                MainForm form = Start(new string[] { "battery 50", "unread 0", "connections 0" }, null);
                Assert.False(Get<bool>(form, "isnewemail") || Get<bool>(form, "gotweather"));
                // The weather process runs while the file is rewritten with a connection, unread
                // mail, a new battery level and a task due today, and it is killed once the
                // refresh has been given Pump(2500).
                Process weather = Weather();
                File.WriteAllLines(State, new string[] { "battery 70", "unread 3", "connections 1", "task " + Today(null) + " New task" });
                Pump(2500);
                weather.Kill();
                Assert.Equal("70", Get<string>(form, "battery"));
                Assert.True(Get<bool>(form, "isnewemail"));
                Assert.Equal(new string[] { "New task" }, Get<string[]>(form, "tsks"));
                Assert.True(Get<bool>(form, "gotweather"));

                string minute = DateTime.Now.ToShortTimeString();
                // Blanking stime and waiting until the next minute shows that the clock is
                // rewritten each minute, not only at start.
                Set(form, "stime", "");
                while (DateTime.Now.ToShortTimeString() == minute) { Pump(200); }
                Pump(1500);
                Assert.Equal(DateTime.Now.ToShortTimeString(), Get<string>(form, "stime"));
                Stop(form);
            });
        }
    }
}

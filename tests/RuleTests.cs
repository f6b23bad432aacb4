/*
 * Checks the rules beneath the launcher's jobs, mostly by calling MainForm's private methods by
 * name through Call and reading fields afterwards: which appointments and tasks count for a day,
 * how volume percents map to the wave-out value, where each hit area ends, how the programs folder
 * is listed, and the public DateDiff, ShellExecute and creation-time comparers. Hit areas are
 * probed by moving the real cursor, because the _pressed methods are called without a point.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static FlipSlide.Tests.Launcher;

namespace FlipSlide.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the day's appointments and tasks, the volume mapping, the hit
    /// areas, the programs folder, and the public calls.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Reads the device volume back, with the left channel in the low word and the right in the
        /// high word, to compare with the value Sound set.
        /// </summary>
        [DllImport("coredll")]
        private static extern int waveOutGetVolume(IntPtr hwo, out uint pdwVolume);

        private static bool Hit(MainForm form, string test, int x, int y)
        {
            Cursor.Position = new System.Drawing.Point(x, y);
            return (bool)Call(form, test + "_pressed");
        }

        [Fact]
        public void Appointments_OfTheDayOnlySortedByStart_EmptyDayHasNone()
        {
            Run(delegate
            {
                MainForm form = Start(new string[] { "appointment " + Today("14:00") + " Late", "appointment " + Day(1) + " 08:00 Other day", "appointment " + Today("09:30") + " Early" }, null);
                string[] appts = (string[])Call(form, "CHECKAPPOINTMENTS", DateTime.Today);
                // Each entry is the short start time, a space and the subject, earliest first;
                // tomorrow's appointment is left out.
                Assert.Equal(new string[] { DateTime.Today.AddHours(9.5).ToShortTimeString() + " Early", DateTime.Today.AddHours(14).ToShortTimeString() + " Late" }, appts);
                // isnewcal follows the last call: it is set when the day has appointments and
                // cleared by the empty day three days back.
                Assert.True(Get<bool>(form, "isnewcal"));
                Assert.Empty((string[])Call(form, "CHECKAPPOINTMENTS", DateTime.Today.AddDays(-3)));
                Assert.False(Get<bool>(form, "isnewcal"));
                Stop(form);
            });
        }

        [Fact]
        public void Tasks_IncompleteAndDueByTheDay_ByDueDate()
        {
            Run(delegate
            {
                MainForm form = Start(new string[] { "task " + Today(null) + " Today", "task " + Day(3) + " Later", "done " + Day(-2) + " Done", "task " + Day(-1) + " Overdue" }, null);
                // Overdue, from yesterday, comes before Today by due date; the completed task and
                // the one due in three days are left out.
                Assert.Equal(new string[] { "Overdue", "Today" }, (string[])Call(form, "CHECKTASKS", DateTime.Today));
                Assert.True(Get<bool>(form, "isnewtask"));
                Assert.Equal(-3, Get<int>(form, "taskdown"));
                // Five days back nothing incomplete is due yet, so the list is empty and isnewtask
                // is cleared.
                Assert.Empty((string[])Call(form, "CHECKTASKS", DateTime.Today.AddDays(-5)));
                Assert.False(Get<bool>(form, "isnewtask"));
                Stop(form);
            });
        }

        [Fact]
        public void Volume_PercentIsBothChannels_AndTheSettingsFileIsReadBack()
        {
            Run(delegate
            {
                Sound sound = new Sound("none.wav");
                // Member k of Volumes is the raw wave-out value for 20k percent: setting that
                // percent must write it, and GetVolume must give the percent back.
                foreach (MainForm.Volumes level in Enum.GetValues(typeof(MainForm.Volumes)))
                {
                    uint percent = (uint)Array.IndexOf(Enum.GetValues(typeof(MainForm.Volumes)), level) * 20;
                    sound.SetVolume(percent);
                    uint raw;
                    waveOutGetVolume(IntPtr.Zero, out raw);
                    Assert.Equal((uint)(int)level, raw);
                    Assert.Equal(percent, sound.GetVolume());
                }
                MainForm form = Start(new string[0], null);
                // The first form starts at 40 percent.
                Assert.Equal(40, Get<int>(form, "progressval"));
                Stop(form);
                // A raw value written to /FlipSlide.ini is read back as 20 by a form built
                // directly, without Start.
                File.WriteAllText("/FlipSlide.ini", "858993459\n");
                form = new MainForm();
                form.Show();
                Pump(300);
                Assert.Equal(20, Get<int>(form, "progressval"));
                Stop(form);
            });
        }

        [Fact]
        public void HitAreas_InsideAndJustOutside_OnlyOnTheirPage()
        {
            Run(delegate
            {
                MainForm form = Start(new string[0], null);
                // Edges: email covers x 23 to 118 and y up to 495, the date areas split at x
                // 79/80, and exit is at 459,98 on home but at 380,19 on page 1, where email does
                // not hit.
                Assert.True(Hit(form, "email", 23, 400));
                Assert.True(Hit(form, "email", 118, 495));
                Assert.False(Hit(form, "email", 119, 450));
                Assert.False(Hit(form, "email", 50, 496));
                Assert.True(Hit(form, "datel", 79, 370));
                Assert.True(Hit(form, "datec", 80, 370));
                Assert.True(Hit(form, "dater", 419, 370));
                Assert.False(Hit(form, "info1", 200, 424));
                Assert.True(Hit(form, "exit", 459, 98));
                form.current = 1;
                Assert.False(Hit(form, "email", 50, 450));
                Assert.True(Hit(form, "exit", 380, 19));
                form.current = -10;
                // On page -10, progress0 ends at x 150 and progress1 starts at 151; progress5 ends
                // at x 375 and includes y 271; with sdefault set, the volume steps stop hitting.
                Assert.True(Hit(form, "progress0", 106, 228));
                Assert.False(Hit(form, "progress0", 151, 228));
                Assert.True(Hit(form, "progress1", 151, 228));
                Assert.True(Hit(form, "progress5", 375, 271));
                Assert.False(Hit(form, "progress5", 376, 250));
                Set(form, "sdefault", true);
                Assert.False(Hit(form, "progress0", 106, 228));
                // On the defaults screen each entry and its restore area split at x 399/400, and
                // cancel and done split at 239/240, with done starting at y 560.
                Assert.True(Hit(form, "svideo", 399, 100));
                Assert.True(Hit(form, "svideor", 400, 137));
                Assert.True(Hit(form, "smusic", 10, 138));
                Assert.True(Hit(form, "sphoner", 470, 555));
                Assert.True(Hit(form, "scancel", 239, 560));
                Assert.True(Hit(form, "sdone", 240, 560));
                Assert.False(Hit(form, "sdone", 300, 559));
                Stop(form);
            });
        }

        [Fact]
        public void ProgramsFolder_SortedNamesCutTo13AndLnkStripped_FewerThanFiveStillDraw()
        {
            Run(delegate
            {
                // Three programs: one name longer than 13 characters and one shortcut ending in
                // .lnk.
                MainForm form = Start(new string[0], null, "zeta", "A very long program name", "beta.lnk");
                Call(form, "checkprogs");
                string[,] progs = Get<string[,]>(form, "progs");
                // Display names are sorted, cut to 13 characters and lose .lnk, while column 1
                // keeps the full path.
                Assert.Equal(new string[] { "A very long p", "beta", "zeta" }, new string[] { progs[0, 0], progs[1, 0], progs[2, 0] });
                Assert.EndsWith("beta.lnk", progs[1, 1]);
                // With three programs progmax is -2, and the down arrow leaves pupindex at 0, so
                // the short list does not scroll.
                Assert.Equal(-2, Get<int>(form, "progmax"));
                Drag(form, 430, 300, 50, 300);
                Assert.Equal(3, form.current);
                Tap(form, 434, 420);
                Assert.Equal(0, Get<int>(form, "pupindex"));
                // The fifth row is empty and starts nothing; the first row starts its program by
                // the full name, not the cut one.
                Tap(form, 200, 586);
                Tap(form, 200, 178);
                Assert.Equal(new string[] { "A very long program name " }, Launched(1));
                Stop(form);
            });
        }

        [Fact]
        public void DateDiff_CountsBoundariesAndTruncatesTowardZero()
        {
            DateTime dec31 = new DateTime(2025, 12, 31, 23, 0, 0);
            DateTime jan1 = new DateTime(2026, 1, 1, 1, 0, 0);
            // Year and Month count calendar boundaries crossed, so two hours give 1, but Day gives
            // 0 because less than a whole day has passed; Hour and Minute give 2 and 120.
            Assert.Equal(1, MainForm.DateDiff(MainForm.DateInterval.Year, dec31, jan1));
            Assert.Equal(1, MainForm.DateDiff(MainForm.DateInterval.Month, dec31, jan1));
            Assert.Equal(0, MainForm.DateDiff(MainForm.DateInterval.Day, dec31, jan1));
            Assert.Equal(2, MainForm.DateDiff(MainForm.DateInterval.Hour, dec31, jan1));
            // Going back two hours and ten minutes gives -2, truncated toward zero.
            Assert.Equal(-2, MainForm.DateDiff(MainForm.DateInterval.Hour, jan1, dec31.AddMinutes(-10)));
            Assert.Equal(120, MainForm.DateDiff(MainForm.DateInterval.Minute, dec31, jan1));
            // Weekday counts whole weeks, so thirteen days give 1.
            Assert.Equal(1, MainForm.DateDiff(MainForm.DateInterval.Weekday, jan1, jan1.AddDays(13)));
            // The second date is a Sunday, so with Sunday as the first day a week boundary lies
            // between these adjacent days.
            Assert.Equal(1, MainForm.DateDiff(MainForm.DateInterval.WeekOfYear, new DateTime(2026, 12, 12), new DateTime(2026, 12, 13), DayOfWeek.Sunday));
            // November to February crosses one quarter boundary.
            Assert.Equal(1, MainForm.DateDiff(MainForm.DateInterval.Quarter, new DateTime(2023, 11, 1), new DateTime(2024, 2, 1)));
        }

        [Fact]
        public void PublicCalls_ShellExecuteAndTheCreationTimeComparers()
        {
            Directory.CreateDirectory(Programs);
            File.Delete(Log);
            // ShellExecute starts the program with the argument string and returns true; a missing
            // file throws instead of returning false.
            string path = Launcher.Program("shell");
            Assert.True(MainForm.ShellExecute(path, "one two"));
            Assert.Equal(new string[] { "shell one two" }, Launched(1));
            Assert.ThrowsAny<Exception>(() => MainForm.ShellExecute(Programs + "/missing", ""));

            string older = Path.Combine(Dir, "older"), newer = Path.Combine(Dir, "newer");
            Directory.CreateDirectory(older);
            File.WriteAllText(older + ".txt", "");
            // The pause keeps the two creation times more than a second apart; both comparers put
            // the older item before the newer one.
            Thread.Sleep(1100);
            Directory.CreateDirectory(newer);
            File.WriteAllText(newer + ".txt", "");
            Assert.True(new DirectoryInfoComparer().Compare(new DirectoryInfo(older), new DirectoryInfo(newer)) < 0);
            Assert.True(new DirectoryInfoComparer().Compare(new DirectoryInfo(newer), new DirectoryInfo(older)) > 0);
            Assert.True(new FileInfoComparer().Compare(new FileInfo(older + ".txt"), new FileInfo(newer + ".txt")) < 0);
            Directory.Delete(older);
            Directory.Delete(newer);
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FlipSlide;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlipSlide.Tests
{
    /// <summary>
    /// Runs the launcher as Program.Main does, on one UI thread for all tests, on the phone's
    /// files: /FlipSlideLaunch.ini, the Start Menu programs and the device-state file.
    /// </summary>
    public static class Launcher
    {
        public const string Programs = "/Windows/Start Menu/Programs";
        public const int WeatherPort = 18089;
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "flipslide-tests");
        public static readonly string State = Path.Combine(Dir, "device-state.txt");
        public static readonly string Log = Path.Combine(Dir, "launched.txt");
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Launcher()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("DEVICE_STATE", State);
            // The weather feed goes to the local stand-in, never out.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", WeatherPort);
            Thread ui = new Thread(delegate() { foreach (Action a in work.GetConsumingEnumerable()) { a(); } });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>
        /// Runs the body on the UI thread and passes on what it throws.
        /// </summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(delegate() { try { body(); } catch (Exception e) { failure = e; } finally { done.Set(); } });
            done.WaitOne();
            if (failure != null) { throw new Exception(failure.Message, failure); }
        }

        /// <summary>
        /// Lays out the phone (device state, settings file, programs) and shows a new launcher.
        /// </summary>
        public static MainForm Start(string[] state, string[] ini, params string[] programs)
        {
            File.WriteAllLines(State, state);
            if (ini == null) { File.Delete("/FlipSlideLaunch.ini"); } else { File.WriteAllLines("/FlipSlideLaunch.ini", ini); }
            File.Delete("/FlipSlide.ini");
            Directory.SetCurrentDirectory(Dir);
            if (Directory.Exists(Programs)) { Directory.Delete(Programs, true); }
            Directory.CreateDirectory(Programs);
            foreach (string name in programs) { Program(name); }
            File.Delete(Log);
            MainForm form = new MainForm();
            form.Show();
            Pump(300);
            return form;
        }

        /// <summary>
        /// Closes the launcher and, as the phone's process would on its end, stops its watchers.
        /// </summary>
        public static void Stop(MainForm form)
        {
            if (!form.IsDisposed) { form.Close(); }
            foreach (FieldInfo f in typeof(MainForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (f.FieldType == typeof(Microsoft.WindowsMobile.Status.SystemState)) { ((IDisposable)f.GetValue(form)).Dispose(); }
            }
        }

        /// <summary>
        /// Starts the weather stand-in with a forecast for 05301 and 10001.
        /// </summary>
        public static Process Weather()
        {
            string forecasts = Path.Combine(Dir, "forecast.txt");
            File.WriteAllLines(forecasts, new string[] { "05301 Mon 20 31 32 Sunny", "05301 Tue 18 29 28 Mostly Cloudy", "10001 Mon 30 40 26 Cloudy" });
            Process weather = Process.Start("mono", "'" + AppDomain.CurrentDomain.BaseDirectory + "WeatherService.exe' " + WeatherPort + " '" + forecasts + "'");
            for (int i = 0; i < 100; i++)
            {
                try { new System.Net.Sockets.TcpClient("127.0.0.1", WeatherPort).Close(); break; }
                catch (System.Net.Sockets.SocketException) { Thread.Sleep(100); }
            }
            return weather;
        }

        /// <summary>
        /// A Start Menu program: a script that logs its name and arguments.
        /// </summary>
        public static string Program(string name)
        {
            string path = Path.Combine(Programs, name);
            File.WriteAllText(path, "#!/bin/sh\necho \"" + name + " $*\" >> '" + Log + "'\n");
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
            return path;
        }

        public static string[] Launched(int count)
        {
            for (int i = 0; i < 300 && Lines(Log).Length < count; i++) { Thread.Sleep(20); }
            return Lines(Log);
        }

        public static string[] Lines(string path) { return File.Exists(path) ? File.ReadAllLines(path) : new string[0]; }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do { Application.DoEvents(); Thread.Sleep(10); } while (watch.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// A finger down at one point and up at another, through the form's own handlers.
        /// </summary>
        public static void Drag(MainForm form, int x1, int y1, int x2, int y2)
        {
            Cursor.Position = new Point(x1, y1);
            Call(form, "MainForm_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Cursor.Position = new Point(x2, y2);
            Call(form, "MainForm_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            Pump(30);
        }

        public static void Tap(MainForm form, int x, int y) { Drag(form, x, y, x, y); }

        public static object Call(object form, string name, params object[] args)
        {
            try { return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(MainForm form, string name) { return (T)Field(name).GetValue(form); }
        public static void Set(MainForm form, string name, object value) { Field(name).SetValue(form, value); }
        private static FieldInfo Field(string name) { return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public); }

        public static string Today(string time) { return DateTime.Today.ToString("yyyy-MM-dd") + (time == null ? "" : " " + time); }
        public static string Day(int days) { return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd"); }
    }
}

using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using static FlipSlide.Tests.Launcher;

namespace FlipSlide.Tests
{
    /// <summary>
    /// The home page's weather line, from the weather stand-in reached through the proxy setting.
    /// </summary>
    public class WeatherTests
    {
        private static MainForm StartWithWeather(string zip)
        {
            string forecasts = Path.Combine(Dir, "forecast.txt");
            File.WriteAllLines(forecasts, new string[] { "05301 Mon 20 31 32 Sunny", "05301 Tue 18 29 28 Mostly Cloudy", "10001 Mon 30 40 26 Cloudy" });
            Process weather = Process.Start("mono", "'" + System.AppDomain.CurrentDomain.BaseDirectory + "WeatherService.exe' " + WeatherPort + " '" + forecasts + "'");
            try
            {
                Thread.Sleep(1500);
                return Start(new string[0], new string[] { zip, "Default" });
            }
            finally { weather.Kill(); weather.WaitForExit(); }
        }

        [Fact]
        public void Weather_KnownZip_GivesTheFirstDaysLineAndImage()
        {
            Run(delegate
            {
                MainForm form = StartWithWeather("05301");
                Assert.True(Get<bool>(form, "gotweather"));
                string[,] weather = Get<string[,]>(form, "weather2");
                Assert.Equal("Mon: Low 20f -  High 31f", weather[0, 0] + ": Low " + weather[0, 2] + "f -  High " + weather[0, 3] + "f");
                Assert.Equal("Tue", weather[1, 0]);
                Assert.Null(weather[2, 0]);
                Assert.EndsWith("/32.gif", Get<string>(form, "weatheraddr"));
                Assert.NotNull(Get<System.Drawing.Bitmap>(form, "Img_Weather"));
                Stop(form);
            });
        }

        [Fact]
        public void Weather_UnknownZip_StartsWithoutAWeatherLine()
        {
            Run(delegate
            {
                MainForm form = StartWithWeather("99999");
                Assert.False(Get<bool>(form, "gotweather"));
                Assert.Null(Get<string[,]>(form, "weather2")[0, 0]);
                Assert.Equal(0, form.current);
                Stop(form);
            });
        }
    }
}

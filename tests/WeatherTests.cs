/*
 * Starts the launcher while the process from Weather runs and checks the forecast it reads. A
 * known zip yields a weather line and image, while an unknown one leaves none and the home page
 * showing.
 */
using System.Diagnostics;
using Xunit;
using static FlipSlide.Tests.Launcher;

namespace FlipSlide.Tests
{
    /// <summary>
    /// The home page's weather line, from the weather stand-in reached through the proxy setting.
    /// </summary>
    public class WeatherTests
    {
        /// <summary>
        /// The process is killed and awaited in finally, even if Start throws, so any weather has
        /// to be fetched during startup.
        /// </summary>
        private static MainForm StartWithWeather(string zip)
        {
            Process weather = Weather();
            try { return Start(new string[0], new string[] { zip, "Default" }); }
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
                // Row 0 holds the first day: its name in column 0, the low in column 2 and the
                // high in column 3; only two days arrive, so row 2 stays null.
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

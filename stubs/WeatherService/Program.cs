// Stand-in for the weather service that the launcher asks for
// http://xml.weather.yahoo.com/forecastrss?p=ZIP and for the image its feed names. It listens on
// 127.0.0.1 and is reached through the http_proxy setting, so the launcher's URLs stay as written.
// Usage: WeatherService.exe PORT FORECASTFILE, the file holding one "zip day low high code text"
// line a day, the days of a zip in order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;

namespace WeatherService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try { Answer(client.GetStream(), args[1]); }
                    catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// Reads one request (through a proxy its target is a whole URL) and answers it.
        /// </summary>
        private static void Answer(NetworkStream stream, string forecasts)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string target = request.Length > 1 ? request[1] : "";
            int query = target.IndexOf("forecastrss?p=");
            if (query > -1)
            {
                Send(stream, "200 OK", "text/xml", Encoding.UTF8.GetBytes(Feed(target.Substring(query + 14), forecasts)));
            }
            else if (target.EndsWith(".gif"))
            {
                Send(stream, "200 OK", "image/gif", Picture());
            }
            else
            {
                Send(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found"));
            }
        }

        private static void Send(NetworkStream stream, string status, string type, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        /// <summary>
        /// RSS 2.0 with one yweather:forecast a day for the zip, from today on, and an item
        /// description whose image is the first day's code. An unknown zip has no forecast.
        /// </summary>
        public static string Feed(string zip, string forecasts)
        {
            StringBuilder days = new StringBuilder();
            string code = null;
            DateTime date = DateTime.Today;
            foreach (string line in File.ReadAllLines(forecasts))
            {
                string[] f = line.Trim().Split(new char[] { ' ' }, 6, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 6 || f[0] != zip) { continue; }
                if (code == null) { code = f[4]; }
                days.AppendFormat("<yweather:forecast day=\"{0}\" date=\"{1}\" low=\"{2}\" high=\"{3}\" text=\"{4}\" code=\"{5}\"/>\n",
                    SecurityElement.Escape(f[1]), date.ToString("d MMM yyyy", CultureInfo.InvariantCulture), SecurityElement.Escape(f[2]), SecurityElement.Escape(f[3]), SecurityElement.Escape(f[5]), SecurityElement.Escape(f[4]));
                date = date.AddDays(1);
            }
            string picture = code == null ? "" : "<img src=\"http://xml.weather.yahoo.com/images/" + code + ".gif\"/>";
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
                + "<rss version=\"2.0\" xmlns:yweather=\"http://xml.weather.yahoo.com/ns/rss/1.0\">\n<channel>\n"
                + "<title>Weather for " + SecurityElement.Escape(zip) + "</title>\n<item>\n<title>Forecast for " + SecurityElement.Escape(zip) + "</title>\n"
                + "<description><![CDATA[" + picture + "]]></description>\n" + days + "</item>\n</channel>\n</rss>\n";
        }

        /// <summary>
        /// The placeholder weather image: a small plain GIF.
        /// </summary>
        private static byte[] Picture()
        {
            using (Bitmap bmp = new Bitmap(32, 32))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.SkyBlue);
                bmp.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
        }
    }
}

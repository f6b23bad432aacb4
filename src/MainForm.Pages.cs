/*
 * Draws the launcher's screen pages, persists the launch settings file, fetches weather data, and
 * provides date-difference and file-sort helpers. The pages form a ring through `current`: values
 * 0–3 are the four side-by-side pages, and the scroll methods draw the outgoing and incoming page
 * together into one screen-sized buffer at an offset. Values -10..-7 mean page 5 and -20..-17 mean
 * page 4, each opened from side page current+10 or current+20; this keeps a vertical chain back to
 * the page it came from. Every frame is built off-screen and copied to the form with HotPink
 * treated as transparent. `RELOAD` must read the same fifteen-line order that `SAVECURRENT` and
 * `RESETALL` write.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using System.Xml;
using System.Net;
using System.Text;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;
namespace FlipSlide
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sequential layout makes the fields marshal in declaration order, so a native
		/// power-status call can fill this object; because it is a class, it is passed by reference
		/// and filled in place.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class SYSTEM_POWER_STATUS_EX { 
			public byte ACLineStatus; // AC power status
			public byte BatteryFlag; // battery charge status
			public byte BatteryLifePercent; // percentage of battery remaining
			public byte Reserved1; // for system use
			public uint BatteryLifeTime; // estimated remaining battery lifetime
			public uint BatteryFullLifeTime; // life of fully charged battery
			public byte Reserved2; // for system use
			public byte BackupBatteryFlag; // backup battery
			public byte BackupBatteryLifePercent; // percentage of backup remaining
			public byte Reserved3; // for system use
			public uint BackupBatteryLifeTime; // estiminated backup battery lifetime remaining
			public uint BackupBatteryFullLifeTime; // lifetime of fully charged backup battery
		};
		

		/// <summary>
		/// The values are written as signed ints, so they do not sort in the listed order
		/// numerically.
		/// </summary>
		public enum Volumes : int
		{
			OFF = 0,
			LOW = 858993459,
			NORMAL = 1717986918,
			MEDIUM = -1717986919,
			HIGH = -858993460,
			VERY_HIGH = -1
		}


		/// <summary>
		/// Overwrites the settings file with the fifteen current launch values, one per line, then
		/// reloads them so the fields match the file; any I/O failure is ignored and the fields
		/// stay unchanged.
		/// </summary>
		private void SAVECURRENT()
		{
			try
			{
				StreamWriter fp = new StreamWriter("\\FlipSlideLaunch.ini",false);
				fp.WriteLine(flzip);
				fp.WriteLine(fltheme);
				fp.WriteLine(flvideo);
				fp.WriteLine(flmusic);
				fp.WriteLine(flpics);
				fp.WriteLine(flcal);
				fp.WriteLine(flcontact);
				fp.WriteLine(flnotes);
				fp.WriteLine(fltasks);
				fp.WriteLine(flemail);
				fp.WriteLine(flwifi);
				fp.WriteLine(flinternet);
				fp.WriteLine(flbluetooth);
				fp.WriteLine(flsync);
				fp.WriteLine(flphone);
				fp.Flush();
				fp.Close();
				RELOAD();
			}
			catch(Exception newx) {}
		}

		/// <summary>
		/// Reads the settings file line by line and assigns line N to the Nth launch field in the
		/// same order the writers use. A file with fewer than fifteen lines leaves the remaining
		/// fields as they were, lines past the fifteenth are ignored, and a missing file changes
		/// nothing.
		/// </summary>
		private void RELOAD()
		{
			try
			{
				FileInfo f = new FileInfo("\\FlipSlideLaunch.ini");
				if(f.Exists)
				{
					// Zero-based line counter that selects which field the current line goes to;
					// e.g. the third line (cnt 2) becomes `flvideo`.
					int cnt = 0;
					StreamReader fp = new StreamReader("\\FlipSlideLaunch.ini");
					while (!fp.EndOfStream)
					{
						string line = fp.ReadLine();
						if(cnt == 0)
						{
							flzip =  line;
						}
						if(cnt == 1)
						{
							fltheme =  line;
						}
						if(cnt == 2)
						{
							flvideo =  line;
						}
						if(cnt == 3)
						{
							flmusic =  line;
						}
						if(cnt == 4)
						{
							flpics =  line;
						}
						if(cnt == 5)
						{
							flcal =  line;
						}
						if(cnt == 6)
						{
							flcontact =  line;
						}
						if(cnt == 7)
						{
							flnotes =  line;
						}
						if(cnt == 8)
						{
							fltasks =  line;
						}
						if(cnt == 9)
						{
							flemail =  line;
						}
						if(cnt == 10)
						{
							flwifi =  line;
						}
						if(cnt == 11)
						{
							flinternet =  line;
						}
						if(cnt == 12)
						{
							flbluetooth =  line;
						}
						if(cnt == 13)
						{
							flsync =  line;
						}
						if(cnt == 14)
						{
							flphone =  line;
						}
						cnt = cnt + 1;
					}
					fp.Close();
				}
			}
			catch(Exception newx) {}
		}

		/// <summary>
		/// Leaves the program-picking mode of the settings page: with both flags cleared and
		/// `current` restored from `wascurrent`, `draw_current5` takes its first branch and redraws
		/// the normal settings page straight to the screen.
		/// </summary>
		private void CHANGEPROGRETURN()
		{
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			Graphics g = this.CreateGraphics();	

			schangeprog = false;
			sdefault = false;
			current = wascurrent;
			draw_current5(0,0,gfx);
			DrawTransparentImage(mapp,0,0,g,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Same as `SAVECURRENT` except that it writes the `...o` counterpart of each field, so the
		/// file and then, via `RELOAD`, the live fields take those values.
		/// </summary>
		private void RESETALL()
		{
			try
			{
				StreamWriter fp = new StreamWriter("\\FlipSlideLaunch.ini",false);
				fp.WriteLine(flzipo);
				fp.WriteLine(flthemeo);
				fp.WriteLine(flvideoo);
				fp.WriteLine(flmusico);
				fp.WriteLine(flpicso);
				fp.WriteLine(flcalo);
				fp.WriteLine(flcontacto);
				fp.WriteLine(flnoteso);
				fp.WriteLine(fltaskso);
				fp.WriteLine(flemailo);
				fp.WriteLine(flwifio);
				fp.WriteLine(flinterneto);
				fp.WriteLine(flbluetootho);
				fp.WriteLine(flsynco);
				fp.WriteLine(flphoneo);
				fp.Flush();
				fp.Close();
				RELOAD();
			}
			catch(Exception newx) {}
		}

		/// <summary>
		/// Starts the executable with the given arguments and reports whether the returned process
		/// has a nonzero id.
		/// </summary>
		public static bool ShellExecute(string ExeName, string CmdLine)
		{
			Process pr = Process.Start(ExeName, CmdLine);
			if(pr.Id == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Draws the home page at offset (x, y): the icons, the battery icon and percentage, the
		/// clock, the date, the calendar or task popup when open, and the weather line. The offset
		/// lets the scroll methods draw this page partly off-screen.
		/// </summary>
		private void draw_current0(int x, int y, Graphics g)
		{
			// The battery image is reloaded from the current theme folder each time this page is
			// drawn.
			Img_battery = new Bitmap(flthemepath + fltheme + FIXPIC(@"\"+@"Battery-100.gif")); 
			drawback(x,y,g);
			drawhome(homex+x,homey+y,g);
			// The "new" markers sit 102/screensize pixels below their icon and are drawn before
			// the icons.
			if(isnewcal)
				drawnew(mcalx+x,mcaly+y+(102/screensize),g);
			if(isnewtask)
				drawnew(tasksx+x,tasksy+y+(102/screensize),g);
			if(isnewemail)
				drawnew(emailx+x,emaily+y+(102/screensize),g);
			drawcal(mcalx+x,mcaly+y,g);
			drawemail(emailx+x,emaily+y,g);
			drawphone(phonex+x,phoney+y,g);
			drawtasks(tasksx+x,tasksy+y,g);
			drawexit(exitx+x,exity+y,g);
			// The battery icon sits 105/screensize left of the exit button; the percentage text
			// below is drawn 84/screensize left of it.
			DrawTransparentImage(Img_battery,exitx+x-(int)(105/screensize),exity+y+(int)(12/screensize),g,Color.White);
			SYSTEM_POWER_STATUS_EX powerStatus = new SYSTEM_POWER_STATUS_EX();
			GetSystemPowerStatusEx(powerStatus, false);
			// Only readings from 1 to 100 replace the shown value, so an out-of-range reading such
			// as an unknown level keeps the last good percentage.
			if(Convert.ToInt32(powerStatus.BatteryLifePercent) > 0 && Convert.ToInt32(powerStatus.BatteryLifePercent) < 101)
			{
				battery = powerStatus.BatteryLifePercent.ToString();
			}
			g.DrawString(battery + "%",fntinfo3,br,exitx + x-(int)(84/screensize),exity + y+(int)(26/screensize));
			stime = System.DateTime.Now.ToShortTimeString();
			// A shorter time string is shifted right to stay visually centred; e.g. "9:45 PM" (7
			// characters) starts at 75/screensize, while "12:45 PM" starts at 50/screensize.
			if(stime.Length == 7)
				timex = (int)(75/screensize);
			else
				timex = (int)(50/screensize);
			g.DrawString(stime,fnt,br,timex + x,timey + y);
			// The date images are placed relative to the separator line, so moving `seperatory`
			// moves them with it.
			dately = seperatory + (int)(2/screensize);
			datery = seperatory + (int)(2/screensize);
			datecy = seperatory + (int)(4/screensize);
			DrawTransparentImage(Img_date,datelx + x,dately + y,g,Color.White);
			g.DrawString(jsdate.ToShortDateString(),fntinfo,br,seperatorx+x+(int)(120/screensize),seperatory+y+(int)(6/screensize));
			// The popup shows five consecutive entries starting at `calindex` or `taskindex`, one
			// `messageinc` apart.
			if(is_meg)
			{
				DrawTransparentImage(Img_meg1,megx-(int)(10/screensize) + x,megy + y + messageinc,g,Color.White);
				DrawTransparentImage(Img_meg2,megx-(int)(10/screensize) + x,megy + y + messageinc*2,g,Color.White);
				DrawTransparentImage(Img_meg3,megx-(int)(10/screensize) + x,megy + y + messageinc*3,g,Color.White);
				DrawTransparentImage(Img_meg4,megx-(int)(10/screensize) + x,megy + y + messageinc*4,g,Color.White);
				DrawTransparentImage(Img_meg5,megx-(int)(10/screensize) + x,megy + y + messageinc*5,g,Color.White);
				DrawTransparentImage(Img_up,upx + x,upy + y ,g,Color.White);
				DrawTransparentImage(Img_down,downx + x,downy + y,g,Color.White);
				if(currentpopup == "cal")
				{
					// If fewer than five entries remain past the index, the out-of-range read
					// throws; the entries already drawn stay and the rest are skipped.
					try
					{
						g.DrawString(appts[calindex]   ,fntinfo,br2,megx + x,megy + y + messageinc);
						g.DrawString(appts[calindex+1] ,fntinfo,br2,megx + x,megy + y + messageinc*2);
						g.DrawString(appts[calindex+2] ,fntinfo,br2,megx + x,megy + y + messageinc*3);
						g.DrawString(appts[calindex+3] ,fntinfo,br2,megx + x,megy + y + messageinc*4);
						g.DrawString(appts[calindex+4] ,fntinfo,br2,megx + x,megy + y + messageinc*5);
					}
					catch(Exception newx) {}
				}
				if(currentpopup == "tasks")
				{
					try
					{
						g.DrawString(tsks[taskindex]   ,fntinfo,br2,megx + x,megy + y + messageinc);
						g.DrawString(tsks[taskindex+1] ,fntinfo,br2,megx + x,megy + y + messageinc*2);
						g.DrawString(tsks[taskindex+2] ,fntinfo,br2,megx + x,megy + y + messageinc*3);
						g.DrawString(tsks[taskindex+3] ,fntinfo,br2,megx + x,megy + y + messageinc*4);
						g.DrawString(tsks[taskindex+4] ,fntinfo,br2,megx + x,megy + y + messageinc*5);
					}
					catch(Exception newx) {}
				}
			}
			// Shows only the first forecast row: day, then low and high from columns 2 and 3 of
			// `weather2`.
			if(gotweather)
			{
				DrawTransparentImage(Img_Weather,(int)(15/screensize) + x,timey - (int)(40/screensize) + y, g, Color.White);
				g.DrawString(weather2[0,0] + ": Low " + weather2[0,2] + "f -  High " + weather2[0,3] + "f",fntinfo,br,(int)(80/screensize) + x, timey - (int)(20/screensize)+ y);
			}
		}

		private void draw_current1(int x, int y, Graphics g)
		{
			drawback(x,y,g);
			draworganize(orgx + x,orgy+y,g);
			drawcontacts(contx+x,conty+y,g);
			drawcalendar(calx+x,caly+y,g);
			drawtask(taskx+x,tasky+y,g);
			drawnotes(notex+x,notey+y,g);
			drawexit(exitx+x,exity+y,g);
		}
		private void draw_current2(int x, int y, Graphics g)
		{
			drawback(x,y,g);
			drawentertain(enterx + x,entery + y,g);
			drawmusic(musicx + x,musicy + y,g);
			drawpics(picsx + x, picsy +y,g);
			drawvid(vidx + x, vidy +y,g);
			drawgames(gamesx + x, gamesy +y,g);
			drawexit(exitx + x,exity+y,g);
		}
		/// <summary>
		/// Draws the program list page: five row backgrounds spaced two rows of 51/screensize
		/// apart, then the names of five programs starting at `pupindex` (column 0 of `progs`).
		/// </summary>
		private void draw_current3(int x, int y, Graphics g)
		{
			drawback(x,y,g);
			drawprogs(progsx+x,progsy+y,g);
			DrawTransparentImage(Img_megb1,(int)(10/screensize) + x,(int)(130/screensize) + (int)(51/screensize * 0) + y,g,Color.White);
			DrawTransparentImage(Img_megb2,(int)(10/screensize) + x,(int)(130/screensize) + (int)(51/screensize * 2) + y,g,Color.White);
			DrawTransparentImage(Img_megb3,(int)(10/screensize) + x,(int)(130/screensize) + (int)(51/screensize * 4) + y,g,Color.White);
			DrawTransparentImage(Img_megb4,(int)(10/screensize) + x,(int)(130/screensize) + (int)(51/screensize * 6) + y,g,Color.White);
			DrawTransparentImage(Img_megb5,(int)(10/screensize) + x,(int)(130/screensize) + (int)(51/screensize * 8) + y,g,Color.White);
			DrawTransparentImage(Img_pup,pupx + x ,pupy + y ,g,Color.White);
			g.DrawString(progs[pupindex,0] ,fntprog,brprog,ptextx+x,ptexty + y);
			g.DrawString(progs[pupindex+1,0] ,fntprog,brprog,ptextx+x, ptexty + y + ptextplusy);
			g.DrawString(progs[pupindex+2,0] ,fntprog,brprog,ptextx+x, ptexty + y + ptextplusy*2);
			g.DrawString(progs[pupindex+3,0] ,fntprog,brprog,ptextx+x, ptexty + y + ptextplusy*3);
			g.DrawString(progs[pupindex+4,0] ,fntprog,brprog,ptextx+x, ptexty + y + ptextplusy*4);
			drawexit(exitx + x,exity+y,g);
		}
		private void draw_current4(int x, int y, Graphics g)
		{
			drawback(x,y,g);
			drawcommun(commx + x,commy+y,g);
			drawemailc(emailcx + x,emailcy+y,g);
			drawbluetoothc(bluetoothcx + x, bluetoothcy +y,g);
			drawsyncc(synccx + x, synccy + y,g);
			drawwific(wificx + x, wificy+y,g);
			drawinternetc(intercx + x, intercy +y,g);
			drawexit(exitx + x,exity+y,g);
		}

		/// <summary>
		/// Has three modes. With `sdefault` false it draws the normal settings page at (x, y).
		/// Otherwise it draws the default-program screen, or the program list when `schangeprog` is
		/// also set, and both of those are drawn at (0, 0) whatever the offset.
		/// </summary>
		private void draw_current5(int x, int y, Graphics g)
		{
			drawback(x,y,g);
			if(sdefault == false)
			{
				drawsettings(setx + x,sety + y, g);
				DrawTransparentImage(Img_volume,volumex + x, volumey + y, g,Color.White);
				drawprogress(progressx + x, progressy + y, g);
				drawsdefault(sdefaultx + x,sdefaulty + y, g);
				drawsweather(sweatherx + x,sweathery + y, g);
				drawstheme(sthemex + x,sthemey + y, g);
				drawexit(exitx + x,exity + y,g);
			}
			else if(sdefault == true && schangeprog == false)
			{
				drawdefault(0,0,g);
			}
			else if(sdefault == true && schangeprog == true)
			{
				draw_current3(0,0,g);
			}
		}

		/// <summary>
		/// Downloads the weather feed for the given code as ASCII text and returns the first image
		/// address found in it, or an empty string when the feed has no image tag.
		/// </summary>
		private static string GETWEATHERPIC(string zipcode)
		{
			string address = "";
			StringBuilder sb = new StringBuilder();
			byte[] byteArray = new byte[8192];
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://xml.weather.yahoo.com/forecastrss?p=" + zipcode);
			HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
			Stream stream = resp.GetResponseStream();
			
			string tempString = null;
			int count = 0;

		// Reads in chunks of up to 8192 bytes until `Read` returns 0, which marks the end of the
		// stream.
		do
		{
		    // fill the buffer with data
		    count = stream.Read(byteArray, 0, byteArray.Length);

		    // make sure we read some data
		    if (count != 0)
		    {
		        // translate from bytes to ASCII text
		        tempString = Encoding.ASCII.GetString(byteArray, 0, count);

		        // continue building the string
		        sb.Append(tempString);
		    }
		}
		while (count > 0);
		// The response holds one of the few connections to the server until it is closed.
		resp.Close();
		if(sb.ToString().IndexOf("<img src=\"") > -1)
		{
			// The +10 skips the `<img src="` prefix itself, so `start` points at the first
			// character of the address.
			int start = sb.ToString().IndexOf("<img src=\"") + 10;
			// The +4 keeps the ".gif" extension; e.g. `<img src="a/b.gif">` yields "a/b.gif".
			int end = sb.ToString().IndexOf(".gif",start) + 4;
			address = sb.ToString().Substring(start,end-start);
		}
		
		return address;
		
		}

		/// <summary>
		/// Fetches an image over HTTP and decodes it into a Bitmap; the stream and response are
		/// closed in `finally` even if decoding throws, in which case the exception propagates and
		/// nothing is returned.
		/// </summary>
		private Bitmap LoadPicture(string url)
		{
			HttpWebRequest wreq;
			HttpWebResponse wresp;
			Stream mystream;
			Bitmap bmp;

			bmp       = null;
		   mystream  = null;
		   wresp     = null;

		   try
		   {
		       wreq = (HttpWebRequest)WebRequest.Create(url);
		       wreq.AllowWriteStreamBuffering = true;

		       wresp = (HttpWebResponse)wreq.GetResponse();

		       if ((mystream = wresp.GetResponseStream()) != null)
		            bmp = new Bitmap(mystream);
		   } // end of try
		finally{
		   {
		       if (mystream != null)
		           mystream.Close();

		       if (wresp != null)
		            wresp.Close();
		   }
		}

		   return(bmp);
		}


		/// <summary>
		/// Loads the weather feed and returns one row per forecast node, with columns day,
		/// description, low and high. The array always has 10 rows, and rows past the last forecast
		/// stay null.
		/// </summary>
		private static string[,] GETWEATHER(string zipcode)
		{
			// The path of the RSS Feed
			string inputUrl = "http://xml.weather.yahoo.com/forecastrss?p=" + zipcode;
			// Loading the document
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			xmldoc.Load(inputUrl);
			
			// Creating an XML namspace manager for the xpath queries ( it is necessary because of the yweather namespace )
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
			nsmgr.AddNamespace("yweather", "http://xml.weather.yahoo.com/ns/rss/1.0");
			// Retrieving all <forecast> nodes in the tree
			XmlNodeList nodelist = xmldoc.SelectNodes("//rss/channel/item/yweather:forecast", nsmgr);
			 // Iterating through the nodes
			string[,] ret = new string[10,4];
			// Row index into `ret`, advanced once per forecast node in document order.
			int r = 0;
			foreach(XmlNode node in nodelist)
			{
			    // Saving the 'day' of forecast
				ret[r,0] = node.Attributes["day"].InnerText;

			    // Saving the 'text' which is description of forecasted weather 
			    ret[r,1] = node.Attributes["text"].InnerText;
				ret[r,2] = node.Attributes["low"].InnerText;
				ret[r,3] = node.Attributes["high"].InnerText;
				r = r + 1;
			}
		
		return ret;
		
		}

		

		/// <summary>
		/// Draws one frame of a vertical scroll in which the next page rises from below: the
		/// current page at (x, y) and the page below it one screen height lower. Nothing is drawn
		/// while `noflip` is set.
		/// </summary>
		private void scrollup(int x, int y, Graphics g)
		{
			if(noflip == false)
			{
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			// From side pages 0–2 the page below is page 5.
			if(current >= 0 && current <= 3)
			{
				if(current == 0)
				{
					draw_current0(x,y,gfx);
					draw_current5(x,y + screenheight,gfx);
				}
				if(current == 1)
				{
					draw_current1(x,y,gfx);
					draw_current5(x,y + screenheight,gfx);
				}
				if(current == 2)
				{
					draw_current2(x,y,gfx);
					draw_current5(x,y + screenheight,gfx);
				}
			}
			// From page 5 the page below is page 4.
			if(current >= -10 && current <= -7)
			{
				draw_current5(x,y,gfx);
				draw_current4(x,y + screenheight,gfx);
			}
			// From page 4 the page below is the side page it was opened from, `current + 20`; e.g.
			// -19 leads back to page 1.
			if(current >= -20 && current <= -17)
			{
				if(current == -20)
				{
					draw_current4(x,y,gfx);
					draw_current0(x,y+screenheight,gfx);
				}
				if(current == -19)
				{
					draw_current4(x,y,gfx);
					draw_current1(x,y+screenheight,gfx);
				}
				if(current == -18)
				{
					draw_current4(x,y,gfx);
					draw_current2(x,y+screenheight,gfx);
				}
				if(current == -17)
				{
					// The program list is refreshed before page 3 is drawn into the frame.
					checkprogs();
					draw_current4(x,y,gfx);
					draw_current3(x, y+screenheight,gfx);
				}
			}
			// The whole buffer is copied to the screen; buffer pixels left HotPink are skipped.
			DrawTransparentImage(mapp,0,0,g,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
		}
		}

		/// <summary>
		/// Mirror of `scrollup`: the incoming page is drawn one screen height above. From side
		/// pages 0–2 it is page 4, and from page 4 it is page 5.
		/// </summary>
		private void scrolldown(int x, int y, Graphics g)
		{
			if(noflip == false)
			{
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			if(current >= 0 && current <= 3)
			{
				if(current == 0)
				{
					draw_current0(x,y,gfx);
					draw_current4(x,y - screenheight,gfx);
				}
				if(current == 1)
				{
					draw_current1(x,y,gfx);
					draw_current4(x,y - screenheight,gfx);
				}
				if(current == 2)
				{
					draw_current2(x,y,gfx);
					draw_current4(x,y - screenheight,gfx);
				}
			}
			// From page 5 the page above is the side page it was opened from, `current + 10`; e.g.
			// -10 leads to page 0.
			if(current >= -10 && current <= -7)
			{
				if(current == -10)
				{
					draw_current5(x,y,gfx);
					draw_current0(x,y-screenheight,gfx);
				}
				if(current == -9)
				{
					draw_current5(x,y,gfx);
					draw_current1(x,y-screenheight,gfx);
				}
				if(current == -8)
				{
					draw_current5(x,y,gfx);
					draw_current2(x,y-screenheight,gfx);
				}
				if(current == -7)
				{
					checkprogs();
					draw_current5(x,y,gfx);
					draw_current3(x, y-screenheight,gfx);
				}
			}
			if(current >= -20 && current <= -17)
			{
				draw_current4(x,y,gfx);
				draw_current5(x,y - screenheight,gfx);
			}
			DrawTransparentImage(mapp,0,0,g,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
		}
		}

		/// <summary>
		/// Draws one frame of a horizontal scroll with the incoming page one screen width to the
		/// right. The side pages wrap, so page 0 is followed by page 3.
		/// </summary>
		private void scrollleft(int x, int y, Graphics g)
		{
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			if(current == 0)
			{
				// `noflip` stays set while page 3 is shown and blocks vertical scrolling; leaving
				// page 3 clears it.
				noflip = true;
				checkprogs();
				draw_current0(x,y,gfx);
				draw_current3(x +screenwidth,y,gfx);
			}
			if(current == 1)
			{
				draw_current1(x,y,gfx);
				draw_current0(x+screenwidth,y,gfx);
			}
			if(current == 2)
			{
				draw_current2(x,y,gfx);
				draw_current1(x+screenwidth,y,gfx);
			}
			if(current == 3)
			{
				noflip = false;
				draw_current3(x,y,gfx);
				draw_current2(x+screenwidth,y,gfx);
			}
			// On pages 4 and 5 there is no horizontal neighbour, so the page is just redrawn in
			// place at (0, 0).
			if(current <= -17)
			{
				draw_current4(0, 0, gfx);
			}
			else if(current <= -7)
			{
				draw_current5(0,0,gfx);
			}

			DrawTransparentImage(mapp,0,0,g,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
		}
		/// <summary>
		/// Mirror of `scrollleft` with the incoming page one screen width to the left; moving right
		/// from page 2 enters page 3, and from page 3 it wraps to page 0.
		/// </summary>
		private void scrollright(int x, int y, Graphics g)
		{
			
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			if(current == 0)
			{
				draw_current0(x,y,gfx);
				draw_current1(x-screenwidth,y,gfx);
			}
			if(current == 1)
			{
				draw_current1(x,y,gfx);
				draw_current2(x-screenwidth,y,gfx);
			}
			if(current == 2)
			{
				noflip = true;
				checkprogs();
				draw_current2(x,y,gfx);
				draw_current3(x-screenwidth,y,gfx);
			}
			if(current == 3)
			{
				noflip = false;
				draw_current3(x,y,gfx);
				draw_current0(x-screenwidth,y,gfx);
			}
			if(current <= -17)
			{
				draw_current4(0, 0, gfx);
			}
			else if(current <= -7)
			{
				draw_current5(0,0,gfx);
			}
			DrawTransparentImage(mapp,0,0,g,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
		}

		/// <summary>
		/// Leaves the background unpainted; the Paint handler covers the whole client area with a
		/// screen-sized buffer.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Redraws the page chosen by `current` into an off-screen buffer and copies it to the
		/// form. Each branch first calls `EVENTCHECK`.
		/// </summary>
		private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Bitmap mapp = new Bitmap(screenwidth,screenheight);
			Graphics gfx = Graphics.FromImage(mapp);
			if(current == 0)
			{
				EVENTCHECK();
				draw_current0(0,0,gfx);
			}
			if(current == 1) 
			{
				EVENTCHECK();
				draw_current1(0,0,gfx);
			}
			if(current == 2)
			{
				EVENTCHECK();
				draw_current2(0,0,gfx);
			}
			if(current == 3)
			{
				EVENTCHECK();
				draw_current3(0,0,gfx);
			}
			if(current >= -20 && current <= -17)
			{
				EVENTCHECK();
				draw_current4(0,0,gfx);
			}
			if(current >= -10 && current <= -7)
			{
				EVENTCHECK();
				draw_current5(0,0,gfx);
				// On the settings page the progress bar is redrawn over the one `draw_current5`
				// already drew, using the volume just read.
				progressval = (int)sclick.GetVolume();
				drawprogress(progressx,progressy, gfx);
			}
			DrawTransparentImage(mapp,0,0,e,Color.HotPink);
			gfx.Dispose();
			mapp.Dispose();
			e.Graphics.Dispose();
		}

		/// <summary>
		/// Copies an image with one colour keyed out. A screen-sized image is drawn 1:1; any other
		/// image is shrunk by `pscreensize`, e.g. 100×50 at a factor of 2 becomes 50×25.
		/// </summary>
		private void DrawTransparentImage(Bitmap bmp, int x, int y,
		  PaintEventArgs e, Color transparencyColor)
		{
		  // Set color of bmp transparent for Graphics e.

		  System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

		  imageAttr.SetColorKey(transparencyColor, transparencyColor);

		  Rectangle rect;
			if(bmp.Width == screenwidth && bmp.Height == screenheight)
			{
				rect = new Rectangle(x, y,  bmp.Width,bmp.Height);	
			}
			else
			{
				rect = new Rectangle(x, y, (int)(bmp.Width/pscreensize), (int)(bmp.Height/pscreensize));
			}
			

		  Graphics g = e.Graphics;

		  g.DrawImage(bmp, rect, 0, 0, bmp.Width, bmp.Height,
		   GraphicsUnit.Pixel, imageAttr);
		}

		/// <summary>
		/// Same as the PaintEventArgs overload, except that `Img_Weather` is enlarged by
		/// multiplying with `screensize` rather than dividing by `pscreensize`.
		/// </summary>
		private void DrawTransparentImage(Image bmp, int x, int y,
		  Graphics g, Color transparencyColor)
		{
		  // Set color of bmp transparent for Graphics e.

		  System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

		  imageAttr.SetColorKey(transparencyColor, transparencyColor);

		  Rectangle rect;
			if(bmp.Width == screenwidth && bmp.Height == screenheight)
			{
				rect = new Rectangle(x, y,  bmp.Width,bmp.Height);	
			}
			else if(bmp == Img_Weather)
			{
				rect = new Rectangle(x, y, (int)(bmp.Width*screensize), (int)(bmp.Height*screensize));
			}
			else
			{
				rect = new Rectangle(x, y, (int)(bmp.Width/pscreensize), (int)(bmp.Height/pscreensize));
			}

		  g.DrawImage(bmp, rect, 0, 0, bmp.Width, bmp.Height,
		   GraphicsUnit.Pixel, imageAttr);
		}

		/// <summary>
		/// Draws the bitmap cut to a fraction of its width set by `progressw` as a percentage; e.g.
		/// `progressw` 50 and `sx` 200 give a 100-pixel-wide destination. The source rectangle is
		/// the destination size times `pscreensize`.
		/// </summary>
		private void DrawTransparentImageScale(Bitmap bmp, int x, int y,
		  Graphics g, Color transparencyColor, int sx, int sy)
		{
		  // Set color of bmp transparent for Graphics e.
			float t = progressw;
			// `t` is a float, so the division keeps its fraction instead of truncating to 0.
			t = t / 100 * sx;
			sx = (int)(t);
		  System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

		  imageAttr.SetColorKey(transparencyColor, transparencyColor);

		  Rectangle rect = new Rectangle(x, y,  sx ,(int)(sy * pscreensize));

		  g.DrawImage(bmp, rect, 0, 0, (int)(sx * pscreensize),(int)(sy*pscreensize),
		   GraphicsUnit.Pixel, imageAttr);
		}

		private void MainForm_Activated(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Uses the current culture's first day of the week, which only affects the WeekOfYear
		/// interval.
		/// </summary>
		public static long DateDiff(DateInterval interval, DateTime dt1, DateTime dt2)
		{
			return DateDiff(interval, dt1, dt2, DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek);
		} 



		/// <summary>
		/// Returns the quarter that the specified month is in. 
		/// </summary>
		private static int GetQuarter(int nMonth)
		{
			// Months 1–3 map to 1, 4–6 to 2, 7–9 to 3, and any other value to 4.
			if(nMonth <= 3)
			{
				return 1;
			}
			if(nMonth <= 6)
			{
				return 2;
			}
			if(nMonth <= 9)
			{
				return 3;
			}
			return 4;
		}

		/// <summary>
		///  Returns the number of date periods that exist at the same "level" as the third parameter, except the return type will be a signed long.
		/// </summary>
		public static long DateDiff(DateInterval interval, DateTime dt1, DateTime dt2, System.DayOfWeek eFirstDayOfWeek)
		{
			// Year and Month compare only calendar fields, so December 31 to January 1 of the next
			// year counts as 1 year and 1 month.
			if(interval == DateInterval.Year)
			{
				return dt2.Year - dt1.Year;
			}

			if(interval == DateInterval.Month)
			{
				// E.g. month 11 to month 2 of the next year: (2 − 11) + 12 = 3.
				return (dt2.Month - dt1.Month) + (12 * (dt2.Year - dt1.Year));
			}

			TimeSpan ts = dt2 - dt1;

			if(interval == DateInterval.Day || interval == DateInterval.DayOfYear)
			{
				// The time-based intervals truncate toward zero; e.g. 36 hours gives 1 day, and
				// −36 hours gives −1.
				return Round(ts.TotalDays);
			}

			if(interval == DateInterval.Hour)
			{
				return Round(ts.TotalHours);
			}

			if(interval == DateInterval.Minute)
			{
				return Round(ts.TotalMinutes);
			}
         
			if(interval == DateInterval.Second)
			{
				return Round(ts.TotalSeconds);
			}

			// Returns whole 7-day spans, e.g. 13 days gives 1.
			if(interval == DateInterval.Weekday)
			{
				return Round(ts.TotalDays / 7.0);
			}

			if(interval == DateInterval.WeekOfYear)
			{
				// Both dates are moved back to the start of their week, so the result counts week
				// boundaries crossed; e.g. from the last day of one week to the first day of the
				// next gives 1.
				while(dt2.DayOfWeek != eFirstDayOfWeek)
				{
					dt2 = dt2.AddDays(-1);
				}
				while(dt1.DayOfWeek != eFirstDayOfWeek)
				{
					dt1 = dt1.AddDays(-1);
				}
				ts = dt2 - dt1;
				return Round(ts.TotalDays / 7.0);
			}

			// E.g. month 11 (quarter 4) to month 2 of the next year (quarter 1): 1 − 4 + 4 = 1.
			if(interval == DateInterval.Quarter)
			{
				long nQuarter1 = GetQuarter(dt1.Month);
				long nQuarter2 = GetQuarter(dt2.Month);
				long nQuarterDiff = nQuarter2 - nQuarter1;
				long nYearDiff = 4 * (dt2.Year - dt1.Year);
				return Round(nQuarterDiff + nYearDiff);
			}

			// Reached only by a value outside the listed intervals, since every named one returns
			// above.
			return 0;
		}


		/// <summary>
		///  Rounds the supplied value toward zero.
		/// </summary>
		private static long Round(double dVal)
		{
			// Floor for positive values and Ceiling for negative ones both move toward zero; e.g.
			// 2.7 gives 2 and −2.7 gives −2.
			if(dVal >= 0)
			{
				return (long)(System.Math.Floor(dVal));
			}
			return (long)(System.Math.Ceiling(dVal));
		}

		public enum DateInterval
		{
			Day,
			DayOfYear,
			Hour,
			Minute,
			Month,
			Quarter,
			Second,
			Weekday,
			WeekOfYear,
			Year
		}
		
		/// <summary>
		/// Releases the designer's component container when disposing explicitly, then the base
		/// form's resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "MainForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.ResumeLayout(false);

		}
		
#endregion

	}
}

/// <summary>
/// Holds process and thread handles and ids as plain public ints with no behaviour.
/// </summary>
public class ProcessInfo
{
	public int Process;
	public int Thread;
	public int ProcessID;
	public int ThreadID;
	public ProcessInfo()
	{
	}
}

/// <summary>
/// Orders DirectoryInfo objects by creation time, oldest first, for sorts that take an IComparer.
/// </summary>
public class DirectoryInfoComparer : System.Collections.IComparer
{
	public DirectoryInfoComparer()
	{
	}

	/// <summary>
	/// The casts throw if either argument is not a DirectoryInfo.
	/// </summary>
	public int Compare(Object o1, Object o2)
	{
		DirectoryInfo a = (DirectoryInfo)o1;
		DirectoryInfo b = (DirectoryInfo)o2;
		// The comparison is done here
		return DateTime.Compare(a.CreationTime,b.CreationTime); 
	}
}

/// <summary>
/// Orders FileInfo objects by creation time, oldest first; the casts throw if either argument is
/// not a FileInfo.
/// </summary>
public class FileInfoComparer : System.Collections.IComparer
{
	public FileInfoComparer()
	{
	}

	public int Compare(Object o1, Object o2)
	{
		FileInfo a = (FileInfo)o1;
		FileInfo b = (FileInfo)o2;
		// The comparison is done here
		return DateTime.Compare(a.CreationTime,b.CreationTime); 
	}
}

/*
 * Paints the main form's screens from preloaded images and drives its slide animations. Most draw
 * methods place one image at given double coordinates, cast to int, through DrawTransparentImage
 * with Color.White as the key colour. SLIDEUPMEG and SLIDEDOWNMEG shift shared y fields, compose a
 * full frame off screen with draw_current0, and copy it to the form with HotPink as the key
 * colour. progslide starts a 200 ms timer whose callback steps pupindex toward progmax or 0,
 * redrawing through draw_current3 each tick and clearing the slide flags once it reaches the end.
 * CHANGEPROG sets the state flags for the default-programs screen and redraws it once. FIXPIC
 * adjusts image paths for the QVGADefault theme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile;
using Microsoft.Win32;
using Microsoft.WindowsMobile.Status;

namespace FlipSlide
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        //Main Drawing Function
        private void drawdown(double x, double y, Graphics paint)
        {
            // The int cast truncates toward zero, so an x of 10.9 draws at column 10. This
            // truncation is shared by every draw method below.
            DrawTransparentImage(Img_down, (int)x, (int)y, paint, Color.White);
        }

        private void drawup(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_up, (int)x, (int)y, paint, Color.White);
        }

        private void drawexit(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_exit, (int)x, (int)y, paint, Color.White);
        }

        private void drawcal(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_cal, (int)x, (int)y, paint, Color.White);
        }

        private void drawnew(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_new, (int)x, (int)y, paint, Color.White);
        }

        private void drawhome(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Home, (int)x, (int)y, paint, Color.White);
        }

        private void drawdefault(double x, double y, Graphics paint)
        {
            // The default-programs panel: its twelve rows, 38 pixels apart from y 100, each show
            // the shortcut's current target, so the panel shows what a row will change.
            DrawTransparentImage(Img_default, (int)x, (int)y, paint, Color.White);
            // The array order is the row order: flvideo is row 0 and flphone is row 11.
            string[] targets = new string[] { flvideo, flmusic, flpics, flcal, flcontact, flnotes, fltasks, flemail, flwifi, flinternet, flbluetooth, flphone };
            for (int r = 0; r < targets.Length; r++)
            {
                // Each row sits 38 units below the last and is divided by screensize. With a
                // screensize of 1, row 2 lands at y + 110 + 76 = y + 186.
                paint.DrawString(targets[r], fntinfo, br, (int)(x + 20 / screensize), (int)(y + (110 + 38 * r) / screensize));
            }
        }

        private void drawtodayappointments(string subject, string time)
        {
            
        }

        private void drawemail(double x, double y, Graphics paint)
        {

            DrawTransparentImage(Img_email, (int)x, (int)y, paint, Color.White);
        }

        private void drawphone(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_phone, (int)x, (int)y, paint, Color.White);
        }

        private void drawtasks(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_tasks, (int)x, (int)y, paint, Color.White);

        }

        private void drawmeg(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_meg1, (int)x, (int)y, paint, Color.White);
        }

        private void draworganize(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Organize, (int)x, (int)y, paint, Color.White);
        }

        private void drawcontacts(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_orgcontact, (int)x, (int)y, paint, Color.White);
        }

        private void drawback(double x, double y, Graphics paint)
        {
            DrawTransparentImage(HeaderImg, (int)x, (int)y, paint, Color.White);

        }

        private void drawprogress(double x, double y, Graphics paint)
        {

            // The scaling variant gets the shared fields progressval and progressh as its size
            // arguments. The progress image is therefore drawn at whatever those fields hold when
            // this runs.
            DrawTransparentImageScale(Img_progress, (int)x,(int)y , paint, Color.White, progressval, progressh );

        }


        private void drawcalendar(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_orgcal, (int)x, (int)y, paint, Color.White);
        }



        private void drawtask(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_orgtask, (int)x, (int)y, paint, Color.White);
        }


        private void drawnotes(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_orgnotes, (int)x, (int)y, paint, Color.White);
        }


        private void drawentertain(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Entertainment, (int)x, (int)y, paint, Color.White);

        }

        private void drawmusic(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_emusic, (int)x, (int)y, paint, Color.White);
        }

        private void drawpics(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_epictures, (int)x, (int)y, paint, Color.White);
        }
        private void drawvid(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_evideos, (int)x, (int)y, paint, Color.White);
        }
        private void drawgames(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_egames, (int)x, (int)y, paint, Color.White);
        }

        private void drawprogs(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Programs, (int)x, (int)y, paint, Color.White);

        }

        private void drawshort(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_megb1, (int)x, (int)y, paint, Color.White);

        }


        private void drawcommun(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Communication, (int)x, (int)y, paint, Color.White);

        }


        private void drawemailc(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_cmail, (int)x, (int)y, paint, Color.White);
        }
      
        private void drawbluetoothc(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_cbluetooth, (int)x, (int)y, paint, Color.White);
        }
        private void drawsyncc(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_csync, (int)x, (int)y, paint, Color.White);
        }
        private void drawwific(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_cwifi, (int)x, (int)y, paint, Color.White);
        }

        private void drawinternetc(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_cinternet, (int)x, (int)y, paint, Color.White);
        }


        private void drawsettings(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_Settings, (int)x, (int)y, paint, Color.White);
        }

        private void drawoptions(double x, double y, Graphics paint)
        {
        }

        private void drawsdefault(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_sdefault, (int)x, (int)y, paint, Color.White);
        }

        private void drawsweather(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_sweather, (int)x, (int)y, paint, Color.White);
        }

        private void drawstheme(double x, double y, Graphics paint)
        {
            DrawTransparentImage(Img_stheme, (int)x, (int)y, paint, Color.White);
        }



        //main functions
        private void SLIDEUPMEG(int loctime, int locmeg,int locmegy)
        {

            // The whole frame is composed in this screen-sized buffer and copied to the form in
            // one step. The form then shows no half-drawn frame.
            Bitmap tempimg = new Bitmap(screenwidth, screenheight);

            Graphics tempg = Graphics.FromImage(tempimg);
            Graphics paint = this.CreateGraphics();


            // The list items move by locmeg, the meg image and the up/down arrows by locmegy, and
            // the time by loctime. For example, SLIDEUPMEG(5, 10, 2) lifts mcaly by 10, megy by 2
            // and timey by 5.
            mcaly -= locmeg;
            emaily -= locmeg;
            phoney -= locmeg;
            seperatory -= locmeg;
            tasksy -= locmeg;
            megy -= locmegy;
            timey -= loctime;

            upy -= locmegy;
            downy -= locmegy;



            // draw_current0 reads the position fields just changed, so the shifts must come before
            // this call.
            draw_current0(0,0,tempg);
            


            // HotPink is the key colour for the buffer copy, so pixels of that colour in the
            // composed frame are passed as transparent.
            DrawTransparentImage(tempimg, 0, 0, paint, Color.HotPink);

            // The Graphics objects and the bitmap are created on every call and released here.
            // Each step of a slide allocates and frees a full-screen bitmap.
            tempg.Dispose();
            tempimg.Dispose();
            paint.Dispose();


        }


        private void SLIDEDOWNMEG(int loctime, int locmeg, int locmegy)
        {

            Bitmap tempimg = new Bitmap(screenwidth, screenheight);

            Graphics tempg = Graphics.FromImage(tempimg);
            Graphics paint = this.CreateGraphics();

            // These shifts mirror SLIDEUPMEG amount for amount. A call with the same three
            // arguments returns every field to where it was.
            mcaly += locmeg;
            emaily += locmeg;
            phoney += locmeg;
            seperatory += locmeg;
            tasksy += locmeg;
            megy += locmegy;
            timey += loctime;

            upy += locmegy;
            downy += locmegy;

            draw_current0(0,0,tempg);
           


            DrawTransparentImage(tempimg, 0, 0, paint, Color.HotPink);

            tempg.Dispose();
            tempimg.Dispose();
            paint.Dispose();




        }



        /// <summary>
        /// Only the QVGADefault theme changes the path: the first character is replaced with "\q".
        /// For example, "\img.png" becomes "\qimg.png". The input must therefore be non-empty and
        /// begin with a one-character separator. Every '\' comes back as this system's separator.
        /// </summary>
        private string FIXPIC(string str)
        {
            // The comparison is exact and case-sensitive. Any other theme name leaves the path's
            // leading character in place.
            if (fltheme == "QVGADefault")
            {
                str = str.Remove(0, 1);
                str = "\\q" + str;
            }

            // The separator replacement runs for every theme, not only QVGADefault.
            return str.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }




        private void progslide()
        {

            try
            {
                // The timer fires at once (due time 0) and then every 200 ms on a thread-pool
                // thread. It is kept in progtimer so that progstartslide can dispose it when the
                // slide ends.
                progtimer = new System.Threading.Timer(new System.Threading.TimerCallback(progstartslide), null, 0,
                   200);
            }
            catch
            {
                Exception ex = new Exception();
            }
          
        }

        private void progstartslide(Object extra)
        {

            // Both directions are checked on the same tick, downward first. Sliding down from 0 to
            // a progmax of 5 takes five drawing ticks plus one more tick to stop.
            if (progslidedown == true)
            {
                if (pupindex < progmax)
                {

                    // The index is raised before drawing, so draw_current3 already sees the new
                    // step.
                    pupindex++;

                    Bitmap tempimg = new Bitmap(screenwidth, screenheight);

                    Graphics tempg = Graphics.FromImage(tempimg);
                    Graphics paint = this.CreateGraphics();

                    // The frame is composed off screen and then copied to the form, as in
                    // SLIDEUPMEG.
                    draw_current3(0, 0, tempg);

                    DrawTransparentImage(tempimg, 0, 0, paint, Color.HotPink);

                    tempg.Dispose();
                    tempimg.Dispose();
                    paint.Dispose();

                }
                else
                {

                    // Clearing both flags here also keeps the progslideup block below from running
                    // on this tick. noflipy records the touch Y at the moment the slide stops, and
                    // noflipdown is released.
                    progslideup = false;
                    progslidedown = false;
                    noflipdown = false;
                    noflipy = Control.MousePosition.Y;
                    // Disposing the timer stops further callbacks. A callback already queued may
                    // still run, but it finds both flags false and does nothing.
                    progtimer.Dispose();
                }

            }


            // This runs the same steps in reverse, counting pupindex down to 0 one step per tick.
            if (progslideup == true)
            {
                if (pupindex > 0)
                {

                    pupindex--;

                    Bitmap tempimg = new Bitmap(screenwidth, screenheight);

                    Graphics tempg = Graphics.FromImage(tempimg);
                    Graphics paint = this.CreateGraphics();

                    draw_current3(0,0,tempg);

                  
                    DrawTransparentImage(tempimg, 0, 0, paint, Color.HotPink);

                    tempg.Dispose();
                    tempimg.Dispose();
                    paint.Dispose();

                }
                else
                {

                    // This ends the upward slide the same way as the downward one: it clears both
                    // flags, records the touch Y and disposes the timer.
                    progslideup = false;
                    progslidedown = false;
                    noflipdown = false;
                    noflipy = Control.MousePosition.Y;
                    progtimer.Dispose();
                }
            }



        }


        /// <summary>
        /// checkprogs runs before anything is drawn.
        /// </summary>
        private void CHANGEPROG()
        {
            checkprogs();

            Bitmap tempimg = new Bitmap(screenwidth, screenheight);
            Graphics tempg = Graphics.FromImage(tempimg);
            Graphics paint = this.CreateGraphics();

            // These flags are set before draw_current3, so the single frame it composes already
            // reflects the default-programs state.
            schangeprog = true;
            flipjustended = false;
            noflipdown = true;

            draw_current3(0, 0, tempg);

            DrawTransparentImage(tempimg, 0, 0, paint, Color.HotPink);

            tempg.Dispose();
            tempimg.Dispose();
            paint.Dispose();

            // is_sdefault is only set after the frame has been shown.
            is_sdefault = true;
        }

        
    }



}

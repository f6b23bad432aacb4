/*
 * Handles the release of every touch on MainForm and turns it into button actions, program-list
 * scrolling, on-screen keyboard input or screen flips. The release point comes from
 * Control.MousePosition and is compared with the touch-down values stored in mdownloc, mdownlocy
 * and noflipy, while the current field decides which screen's controls apply. Most buttons follow
 * one pattern: reload the released image from the theme folder, clear the is_* flag, redraw the
 * screen into an off-screen bitmap with a draw_current routine, copy that bitmap to the form with
 * HotPink as the key colour, and only then act if the *_pressed() test holds. After the buttons,
 * the release is tested as a horizontal flip and then as a vertical flip, all highlight flags are
 * cleared, screen 3 is rebuilt when it is current, and flipjustended is reset. A list slide, the
 * exit button while the panel is open, or any exception ends the method early and skips that
 * cleanup.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Xsl;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Status;



#endregion

namespace FlipSlide
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Every position test reads Control.MousePosition at the moment this handler runs, not the
        /// coordinates carried in e. Each test compares that point with the touch-down values
        /// stored in mdownloc, mdownlocy and noflipy before this release.
        /// </summary>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Handles the end of every touch on the form. Each is_* flag names a control that was
            // highlighted when the touch went down; this handler redraws the control in its
            // released state, acts only if its *_pressed() check holds for the release point, and
            // clears the flag.
            try
            {
                //if not flipping and change program not being set, go into check flip routing... otherwise mouse ups work... eg-buttons and flip routings
                if (!flipjustended)
                {
                    //not in flip anymore.. no other flips happened after up..
                    if (sdefault)
                    {
                        // The default-program panel (sdefault) takes its touches here unless the
                        // on-screen keyboard is showing. Each radio-button block below restores
                        // the matching saved value from its *o field, saves it, and closes the
                        // panel.
                        if (!is_keyboard)
                        {
                            #region screen5
                            //screen 5
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            // The panel is composed on an off-screen bitmap the size of the screen
                            // and then copied to the form in one call, so the form never shows a
                            // half-drawn panel.
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            // screen is the form's own drawing surface from CreateGraphics. It and
                            // the two off-screen objects are disposed together at the end of this
                            // block, after the copy.
                            Graphics screen = CreateGraphics();

                            // None of the checks in this block use else. A release point that
                            // satisfies several of them runs every matching branch in the order
                            // written, and each branch sees the changes made by the branches
                            // before it.
                            if (scancel_pressed())
                            {
                                // Cancel only closes the panel. Any shortcut already changed stays
                                // changed, because SAVECURRENT ran when that shortcut was set.
                                sdefault = false;
                            }
                            // Done is tested even when Cancel has just cleared sdefault, because
                            // the flag is not read again inside this block. Both would run only if
                            // one release satisfied both checks.
                            if (sdone_pressed())
                            {
                                // Done calls RESETALL before closing the panel.
                                RESETALL();
                                // sdefault is cleared only after RESETALL returns, so RESETALL
                                // still runs while the panel is marked open.
                                sdefault = false;
                            }

                            //default radio buttons
                            //pointer on screen
                            if (svideor_pressed())
                            {
                                // For example, if the video shortcut was earlier pointed at
                                // another program, this puts the value held in flvideoo back into
                                // flvideo, and SAVECURRENT then stores the restored paths.
                                flvideo = flvideoo;
                                //close form
                                SAVECURRENT();
                                // Closing here does not stop the later checks in this block, so
                                // the drag-to-selector tests below still run for the same release
                                // point.
                                sdefault = false;
                            }
                            if (smusicr_pressed())
                            {
                                // None of the *o fields is assigned anywhere in this handler, so
                                // repeated presses of a radio button always restore the same
                                // value. flmusic is the path the emusic button launches.
                                flmusic = flmusico;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (spicturer_pressed())
                            {
                                // flpics, restored here, is the path the epictures button
                                // launches, after any ~@ arguments are split off.
                                flpics = flpicso;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (scalendarr_pressed())
                            {
                                // flcal is the path the orgcal button launches, so restoring it
                                // changes what that button starts.
                                flcal = flcalo;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (scontactsr_pressed())
                            {
                                // flcontact, restored here, is the path the orgcontact button
                                // launches.
                                flcontact = flcontacto;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (snotesr_pressed())
                            {
                                // flnotes, restored here, is the path the orgnotes button
                                // launches.
                                flnotes = flnoteso;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (stasksr_pressed())
                            {
                                // fltasks, restored here, is the path the orgtask button launches.
                                fltasks = fltaskso;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (semailr_pressed())
                            {
                                // flemail is launched by both the cmail button and the email
                                // button, so this one restore affects both.
                                flemail = flemailo;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (swifir_pressed())
                            {
                                // flwifi, restored here, is the path the cwifi button launches.
                                flwifi = flwifio;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (sinternetr_pressed())
                            {
                                // flinternet, restored here, is the path the cinternet button
                                // launches.
                                flinternet = flinterneto;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (sbluetoothr_pressed())
                            {
                                // flbluetooth, restored here, is the path the cbluetooth button
                                // launches.
                                flbluetooth = flbluetootho;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }
                            if (sphoner_pressed())
                            {
                                // flphone, restored here, is the path the phone button launches.
                                flphone = flphoneo;
                                //close form
                                SAVECURRENT();
                                sdefault = false;
                            }

                            //drag drop buttons to selector
                            if (svideo_pressed())
                            {
                                // Touching a shortcut in the panel remembers that shortcut's
                                // current path in sdefault_change and opens the program list
                                // (screen 3) in change mode. wascurrent keeps the screen to return
                                // to.
                                sdefault_change = flvideo;
                                // wascurrent is overwritten on every such press, so it keeps only
                                // the screen that was current at the most recent press.
                                wascurrent = current;
                                // Setting current to 3 here means the screen 3 rebuild at the end
                                // of this handler also runs for this release, unless a later step
                                // returns early.
                                current = 3;
                                // CHANGEPROG runs after sdefault_change and current are set, so it
                                // sees the chosen shortcut's path with the list screen already
                                // current.
                                CHANGEPROG();


                            }
                            if (smusic_pressed())
                            {
                                // sdefault_change keeps the path string, not which shortcut was
                                // touched. The list code later finds the shortcut again by
                                // comparing this value with each fl* field, so shortcuts that hold
                                // the same path are changed together.
                                sdefault_change = flmusic;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (spicture_pressed())
                            {
                                sdefault_change = flpics;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();
                            }
                            if (scalendar_pressed())
                            {
                                sdefault_change = flcal;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();
                            }
                            if (scontacts_pressed())
                            {
                                sdefault_change = flcontact;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (snotes_pressed())
                            {
                                sdefault_change = flnotes;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (stasks_pressed())
                            {
                                sdefault_change = fltasks;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (semail_pressed())
                            {
                                sdefault_change = flemail;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (swifi_pressed())
                            {
                                sdefault_change = flwifi;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (sinternet_pressed())
                            {
                                sdefault_change = flinternet;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (sbluetooth_pressed())
                            {
                                sdefault_change = flbluetooth;
                                wascurrent = current;
                                current = 3;
                                CHANGEPROG();

                            }
                            if (sphone_pressed())
                            {
                                sdefault_change = flphone;
                                wascurrent = current;
                                current = 3;
                                // If two of these tests matched one release, the later one would
                                // set sdefault_change last. Its wascurrent would then be 3, taken
                                // from the earlier match.
                                CHANGEPROG();
                            }


                            // The panel is redrawn after every release, even when it has just been
                            // closed above.
                            draw_current5(0, 0, g_screen5);

                            // HotPink is the key colour passed with every copy in this handler.
                            // The panel bitmap is copied at 0, 0 over the whole form.
                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            // The Graphics that draws on the bitmap is released before the bitmap
                            // itself, and the form's Graphics last.
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();


                            #endregion
                        }

                    }

                    // (y>50) reset (-10,-8,-7(3),0,1,2,3(-7),4)
                    //progs change
                    if (current == 3 && !progslidedown && !progslideup && noflipdown)
                    {

                        // Vertical drags on the program list (current == 3) scroll it when the
                        // finger moved more than 80/screensize pixels vertically and less than a
                        // quarter of the screen width horizontally. Both horizontal differences
                        // are tested because either one may be negative.
                        if ((Control.MousePosition.Y - noflipy) > 80 / screensize)
                        {
                            // With screensize 1 on a 480-pixel-wide screen, the sideways limit is
                            // 120. A drag 100 pixels down that drifts 30 pixels sideways scrolls
                            // the list, while the same drag drifting 130 pixels sideways falls
                            // through to the rest of the handler.
                            if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                                {
                                    // The outer test needs both slide flags false, so a new slide
                                    // starts only when neither is set. Exactly one flag is set
                                    // here before progslide() is called: progslideup, for a
                                    // downward finger movement.
                                    progslidedown = false;
                                    progslideup = true;
                                    progslide();
                                    // Returns right after the list slide, so a scroll gesture
                                    // never also counts as a button release or a screen flip. The
                                    // highlight flags are not cleared on this path.
                                    return;
                                }
                            }
                        }
                        // Upward drag: the mirror of the test above, with the opposite slide
                        // direction.
                        if ((noflipy - Control.MousePosition.Y) > 80 / screensize)
                        {
                            if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                                {
                                    // An upward finger movement sets progslidedown instead. No
                                    // drag can pass both vertical tests, because the two
                                    // differences have opposite signs.
                                    progslideup = false;
                                    progslidedown = true;
                                    progslide();
                                    // noflipdown also stays set after this return, because it is
                                    // cleared only after this block.
                                    return;
                                }
                            }
                        }

                    }

                    // noflipdown is cleared after every release that gets this far, so a list
                    // slide needs a new touch that sets it again.
                    noflipdown = false;

                    #region keyboard

                    // Keyboard touches count only on screens -10 through -7. The later left/right
                    // flip code plays the error sound for screens below -7.
                    if (is_keyboard && current >= -10 && current <= -7)
                    {
                        #region kbkey
                        //keyboard keys
                        if (is_kbkey)
                        {
                            // The key's flag is cleared before the key is applied, so an exception
                            // from the textdb lookup below still leaves is_kbkey off for the next
                            // touch.
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();
                            is_kbkey = false;

                            // A key is found from a fixed 96 x 80 pixel cell grid that does not
                            // use screensize. For example, a touch at (200, 170) gives key column
                            // 2 and row 2.
                            curkeyx = Control.MousePosition.X / 96;
                            curkeyy = Control.MousePosition.Y / 80;
                            //keys up
                            if (curkeyx < 4 && curkeyy == 0 && kbtext.Length > 0)
                            {
                                // Column 0-3 of row 0 is backspace. The Length check stops an
                                // empty text from being cut.
                                kbtext = kbtext.Substring(0, kbtext.Length - 1);
                            }
                            // Row 6 holds the control keys: column 4 clears, column 2 toggles caps
                            // and column 3 toggles shift. A release at (400, 500) gives column 4
                            // and row 6, the clear key.
                            if (curkeyx == 4 && curkeyy == 6)
                            {
                                // Clearing sets kbtext to an empty string rather than null, so the
                                // Length check on the next backspace still works.
                                kbtext = "";
                            }
                            if (curkeyx == 2 && curkeyy == 6)
                            {
                                // The toggle changes only is_kbcaps. The text appended below is
                                // read from textdb without looking at this flag.
                                if (!is_kbcaps)
                                {
                                    is_kbcaps = true;
                                }
                                else
                                {
                                    is_kbcaps = false;

                                }

                            }
                            if (curkeyx == 3 && curkeyy == 6)
                            {
                                // Shift stays on until it is pressed again, since nothing in this
                                // block turns it off after a character is added.
                                if (!is_kbshift)
                                {
                                    is_kbshift = true;
                                }
                                else
                                {
                                    is_kbshift = false;

                                }

                            }
                            // textdb[curkeyx, curkeyy] is always appended, even after backspace,
                            // clear, caps or shift. The text for those control keys therefore
                            // decides what they add. A touch whose cell falls outside textdb's
                            // bounds throws, and the outer catch swallows it.
                            kbtext = kbtext + textdb[curkeyx, curkeyy];

                            // The keyboard is redrawn through draw_current5, the routine the
                            // default panel also uses, after kbtext has its new value.
                            draw_current5(0, 0, g_screen5);

                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();

                        }
                        #endregion

                        #region kbaz
                        //keyboard AZ
                        if (is_kbaz)
                        {
                            // The page blocks set their own flag to true rather than clearing it,
                            // so the flag records the page shown. The page flags are not in the
                            // list cleared at the end of the handler.
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();
                            // Each keyboard page sets its own flag to true and the other two to
                            // false. The page start kbleftx is 0, 160/screensize or
                            // 320/screensize, and kbrightx is half of kbwidth2 past it.
                            is_kbaz = true;
                            // The other two page flags are cleared here, so only one page flag is
                            // left true after this release.
                            is_kb09 = false;
                            is_kb__ = false;
                            kbleftx = 0;
                            // For example, a kbwidth2 of 300 puts kbrightx 150 pixels to the right
                            // of kbleftx, which here is 150.
                            kbrightx = kbleftx + (kbwidth2 / 2);
                            draw_current5(0, 0, g_screen5);
                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion

                        #region kb09
                        //keyboard numbers
                        if (is_kb09)
                        {
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();
                            is_kbaz = false;
                            is_kb09 = true;
                            is_kb__ = false;
                            // With screensize 2 this page starts at 80, and with screensize 1 at
                            // 160. The cast drops any fraction.
                            kbleftx = (int)(160 / screensize);
                            kbrightx = kbleftx + (kbwidth2 / 2);
                            draw_current5(0, 0, g_screen5);
                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion

                        #region kb__
                        //keyboard symbols
                        if (is_kb__)
                        {
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();
                            is_kbaz = false;
                            is_kb09 = false;
                            is_kb__ = true;
                            // With screensize 2 the symbols page starts at 160, twice the offset
                            // of the numbers page.
                            kbleftx = (int)(320 / screensize);
                            kbrightx = kbleftx + (kbwidth2 / 2);
                            draw_current5(0, 0, g_screen5);
                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion
                        #region kbok
                        //keyboard ok
                        if (is_kbok)
                        {
                            // Unlike the page blocks, the ok, left and right blocks clear their
                            // own flag, so each acts once per release.
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();
                            // The key's released image is reloaded from the theme folder before
                            // the redraw. This pattern repeats for every button below.
                            Img_kbok = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_keyboardx.gif"));

                            // is_kbok is cleared only after the image reload. If the theme file is
                            // missing, the constructor throws into the outer catch while the flag
                            // is still set.
                            is_kbok = false;
                            draw_current5(0, 0, g_screen5);
                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion

                        #region kbleft

                        //keyboard left
                        if (is_kbleft)
                        {
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics();

                            Img_kbleft = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_keyboardl.gif"));

                            // Releasing the left or right key only restores its image and redraws.
                            // Any movement those keys cause happens outside this handler.
                            is_kbleft = false;
                            draw_current5(0, 0, g_screen5);

                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion

                        #region kbright
                        //keyboard right
                        if (is_kbright)
                        {
                            Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                            Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                            Graphics screen = CreateGraphics(); 

                            Img_kbright = new Bitmap(flthemepath + fltheme + FIXPIC("\\Img_kbright.gif"));
                            is_kbright = false;
                            draw_current5(0, 0, g_screen5);

                            DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                            g_screen5.Dispose();
                            Img_screen5.Dispose();
                            screen.Dispose();
                        }
                        #endregion
                    }
                    
                    #endregion

                    #region screen0

                    #region pup
                    // Program list rows 1-5 launch or assign a program only when the release is
                    // within a quarter of the screen width of the touch-down point horizontally. A
                    // wider drag is treated as a screen flip instead.
                    if (is_infob1)
                    {
                        if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                //screen 3
                                Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                                Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                                Graphics screen = CreateGraphics();

                                // The row is redrawn in its released state before the launch, so
                                // it no longer looks held while ShellExecute runs.
                                Img_megb1 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                                is_infob1 = false;
                                draw_current3(0, 0, g_screen3);

                                DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                                g_screen3.Dispose();
                                Img_screen3.Dispose();
                                screen.Dispose();

                                #region startprogram
                                // The drag test above limits only sideways movement.
                                // infob1_pressed then decides whether the release is still on the
                                // row, and a release off the row just leaves the redrawn row.
                                if (infob1_pressed())
                                {
                                    try
                                    {
                                        // Sets the working directory to the Start Menu\Programs
                                        // folder before ShellExecute.
                                        Directory.SetCurrentDirectory("\\Windows\\Start Menu\\Programs");
                                        // Row n of the visible list maps to progs[n - 1 +
                                        // pupindex, 1]. For example, with pupindex 4 the third row
                                        // reads progs[6, 1].
                                        string strPath = progs[pupindex,1].ToString();
                                        //launch program or change default
                                        if (!schangeprog)
                                        {
                                            // Column 1 of progs supplies the path. List entries
                                            // are started with an empty argument string, while
                                            // only the stored shortcuts split arguments off at the
                                            // ~@ marker.
                                            ShellExecute(strPath, "");
                                        }
                                        else
                                        {
                                            //video player
                                            if (sdefault_change == flvideo)
                                            {
                                                // Every comparison uses the remembered
                                                // sdefault_change. Replacing flvideo therefore does
                                                // not stop a later field with the same old value
                                                // from being replaced too.
                                                flvideo = strPath;
                                            }
                                            if (sdefault_change == flmusic)
                                            {
                                                flmusic = strPath;
                                            }
                                            if (sdefault_change == flpics)
                                            {
                                                flpics = strPath;
                                            }
                                            if (sdefault_change == flcal)
                                            {
                                                flcal = strPath;
                                            }
                                            if (sdefault_change == flcontact)
                                            {
                                                flcontact = strPath;
                                            }
                                            if (sdefault_change == flnotes)
                                            {
                                                flnotes = strPath;
                                            }
                                            if (sdefault_change == fltasks)
                                            {
                                                fltasks = strPath;
                                            }
                                            if (sdefault_change == flemail)
                                            {
                                                flemail = strPath;
                                            }
                                            if (sdefault_change == flwifi)
                                            {
                                                flwifi = strPath;
                                            }
                                            if (sdefault_change == flinternet)
                                            {
                                                flinternet = strPath;
                                            }
                                            if (sdefault_change == flbluetooth)
                                            {
                                                flbluetooth = strPath;
                                            }
                                            if (sdefault_change == flphone)
                                            {
                                                flphone = strPath;
                                            }
                                            SAVECURRENT();
                                            // Save first, then go back from the list to the screen
                                            // that opened it.
                                            CHANGEPROGRETURN();
                                        }
                                    }
                                    catch
                                    {
                                        // A failed launch or an out-of-range progs index is
                                        // ignored, and the list stays as it is.
                                        Exception ex = new Exception();
                                    }
                                }
                                #endregion


                            }
                        }
                    }
                    #endregion

                    #region datel
                    if (is_datel)
                    {
                       // The left arrow moves jsdate, reloads appts and then redraws screen 0
                       // through draw_current0, so the list shown always matches the new date.
                       Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                       Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                       Graphics screen = CreateGraphics();
                       Img_date = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_datel.gif"));
                       is_datel = false;
                       // The date arrows move the appointment day by one day and reload it. The
                       // centre button returns to today. All three restore the pda_datel image.
                       jsdate = jsdate.AddDays(-1);
                       // calindex is not reset when the date changes, so a scrolled appointment
                       // list keeps its offset on the new day.
                       appts = CHECKAPPOINTMENTS(jsdate);
                       draw_current0(0, 0, g_screen0);
                       DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                       g_screen0.Dispose();
                       Img_screen0.Dispose();             
                       screen.Dispose();
                    }
                    #endregion
                    #region dater
                    if (is_dater)
                    {
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();
                        Img_date = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_datel.gif"));
                        is_dater = false;
                        // AddDays follows DateTime rules, so 31 December moves to 1 January of the
                        // next year.
                        jsdate = jsdate.AddDays(1);
                        appts = CHECKAPPOINTMENTS(jsdate);
                        draw_current0(0, 0, g_screen0);
                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    #endregion
                    #region datec
                    if (is_datec)
                    {
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();
                        Img_date = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_datel.gif"));
                        is_datec = false;
                        // DateTime.Now also carries the time of day, and CHECKAPPOINTMENTS
                        // receives it as part of jsdate.
                        jsdate = DateTime.Now;
                        appts = CHECKAPPOINTMENTS(jsdate);
                        draw_current0(0, 0, g_screen0);
                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    #endregion

                    #region screen3

                    //screen 3
                    //top right pup button
                    if (ispup)
                    {
                        Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                        Graphics screen = CreateGraphics();

                        
                        // The up arrow's released image is reloaded before the press test, so it
                        // is restored whether or not the list moves.
                        Img_pup = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_pup.gif"));
                       ispup = false;
                       // For example, with pupindex 1 one press shows rows from progs[0, 1]
                       // onward. A further press at 0 leaves the list unchanged.
                       if (pup_pressed())
                       {
                           // pupindex stays within 0..progmax. The list scrolls one entry per
                           // press.
                           if (pupindex > 0)
                           {
                               pupindex--;
                           }
                       }

                       // The list is redrawn whether or not pupindex moved, so the restored arrow
                       // image is always shown.
                       draw_current3(0, 0, g_screen3);

                       DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                       g_screen3.Dispose();
                       Img_screen3.Dispose();
                       screen.Dispose();
                    }
                    //top right pdown button
                    if (ispdown)
                    {
                        Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                        Graphics screen = CreateGraphics();
                        
                        // This block stores pda_pdown.gif in Img_pup. The screen 3 rebuild at the
                        // end of the handler sets Img_pup back to pda_pup.gif.
                        Img_pup = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_pdown.gif"));
                        ispdown = false;
                        if (pdown_pressed())
                        {
                            // At pupindex equal to progmax, row 5 reads progs[progmax + 4, 1]. An
                            // index outside progs is caught by that row's own catch, and nothing
                            // is launched.
                            if (pupindex < progmax)
                            {
                                pupindex++;
                            }
                        }
              
              
                        // The redraw uses the pupindex just set, so after a successful press the
                        // list starts one entry later.
                        draw_current3(0, 0, g_screen3);

                        DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                        g_screen3.Dispose();
                        Img_screen3.Dispose();
                        screen.Dispose();
                    }
                   
                    //sdefault
                    if (is_sdefault)
                    {
                        Bitmap Img_screen5 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen5 = Graphics.FromImage(Img_screen5);
                        Graphics screen = CreateGraphics();

                        // The sdefault button's image is restored before the press test, so it
                        // shows released whether or not the panel opens.
                        Img_sdefault = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_sdefault.gif"));
                     
                        is_sdefault = false;
                        // The panel opens only through this button. Once sdefault is true, later
                        // releases go to the panel code at the top of this handler while the
                        // keyboard is hidden, and all four flip tests are skipped.
                        if (sdefault_pressed())
                        {
                            sdefault = true;
                        }
                        draw_current5(0, 0, g_screen5);
                        DrawTransparentImage(Img_screen5, 0, 0, screen, Color.HotPink);
                        g_screen5.Dispose();
                        Img_screen5.Dispose();
                        screen.Dispose();
                    }

                    #region start_progs
                    if (is_infob2)
                    {
                        // Rows 2 to 5 repeat row 1's logic with a row offset added to pupindex,
                        // and they do not call SetCurrentDirectory themselves.
                        if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                //screen 3
                                Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                                Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                                Graphics screen = CreateGraphics();

                                Img_megb2 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                                is_infob2 = false;
                                draw_current3(0, 0, g_screen3);

                                DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                                g_screen3.Dispose();
                                Img_screen3.Dispose();
                                screen.Dispose();

                                if (infob2_pressed())
                                {
                                    try
                                    {
                                        // Row 2 reads progs[1 + pupindex, 1]. With pupindex 0 that
                                        // is progs[1, 1], the entry just after row 1's.
                                        string strPath = progs[1 + pupindex, 1].ToString();
                                        //launch program or change default
                                        if (!schangeprog)
                                        {
                                            ShellExecute(strPath, "");
                                        }
                                        else
                                        {
                                            //video player
                                            if (sdefault_change == flvideo)
                                            {
                                                flvideo = strPath;
                                            }
                                            if (sdefault_change == flmusic)
                                            {
                                                flmusic = strPath;
                                            }
                                            if (sdefault_change == flpics)
                                            {
                                                flpics = strPath;
                                            }
                                            if (sdefault_change == flcal)
                                            {
                                                flcal = strPath;
                                            }
                                            if (sdefault_change == flcontact)
                                            {
                                                flcontact = strPath;
                                            }
                                            if (sdefault_change == flnotes)
                                            {
                                                flnotes = strPath;
                                            }
                                            if (sdefault_change == fltasks)
                                            {
                                                fltasks = strPath;
                                            }
                                            if (sdefault_change == flemail)
                                            {
                                                flemail = strPath;
                                            }
                                            if (sdefault_change == flwifi)
                                            {
                                                flwifi = strPath;
                                            }
                                            if (sdefault_change == flinternet)
                                            {
                                                flinternet = strPath;
                                            }
                                            if (sdefault_change == flbluetooth)
                                            {
                                                flbluetooth = strPath;
                                            }
                                            if (sdefault_change == flphone)
                                            {
                                                flphone = strPath;
                                            }
                                            // Here too the save comes before CHANGEPROGRETURN, so
                                            // the chosen path is stored before the list is left.
                                            SAVECURRENT();
                                            CHANGEPROGRETURN();
                                        }
                                    }
                                    catch
                                    {
                                        Exception ex = new Exception();
                                    }
                                }


                            }
                        }
                    }
                    if (is_infob3)
                    {
                        if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                //screen 3
                                Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                                Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                                Graphics screen = CreateGraphics();

                                Img_megb3 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                                is_infob3 = false;
                                draw_current3(0, 0, g_screen3);

                                DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                                g_screen3.Dispose();
                                Img_screen3.Dispose();
                                screen.Dispose();

                                if (infob3_pressed())
                                {
                                    try
                                    {
                                        // Row 3 reads progs[2 + pupindex, 1]. With pupindex 5 that
                                        // is progs[7, 1].
                                        string strPath = progs[2 + pupindex, 1].ToString();
                                        //launch program or change default
                                        if (!schangeprog)
                                        {
                                            ShellExecute(strPath, "");
                                        }
                                        else
                                        {
                                            //video player
                                            if (sdefault_change == flvideo)
                                            {
                                                flvideo = strPath;
                                            }
                                            if (sdefault_change == flmusic)
                                            {
                                                flmusic = strPath;
                                            }
                                            if (sdefault_change == flpics)
                                            {
                                                flpics = strPath;
                                            }
                                            if (sdefault_change == flcal)
                                            {
                                                flcal = strPath;
                                            }
                                            if (sdefault_change == flcontact)
                                            {
                                                flcontact = strPath;
                                            }
                                            if (sdefault_change == flnotes)
                                            {
                                                flnotes = strPath;
                                            }
                                            if (sdefault_change == fltasks)
                                            {
                                                fltasks = strPath;
                                            }
                                            if (sdefault_change == flemail)
                                            {
                                                flemail = strPath;
                                            }
                                            if (sdefault_change == flwifi)
                                            {
                                                flwifi = strPath;
                                            }
                                            if (sdefault_change == flinternet)
                                            {
                                                flinternet = strPath;
                                            }
                                            if (sdefault_change == flbluetooth)
                                            {
                                                flbluetooth = strPath;
                                            }
                                            if (sdefault_change == flphone)
                                            {
                                                flphone = strPath;
                                            }
                                            SAVECURRENT();
                                            CHANGEPROGRETURN();
                                        }
                                    }
                                    catch
                                    {
                                        Exception ex = new Exception();
                                    }
                                }


                            }
                        }
                    }
                    if (is_infob4)
                    {
                        if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                //screen 3
                                Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                                Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                                Graphics screen = CreateGraphics();

                                Img_megb4 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                                is_infob4 = false;
                                draw_current3(0, 0, g_screen3);

                                DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                                g_screen3.Dispose();
                                Img_screen3.Dispose();
                                screen.Dispose();

                                if (infob4_pressed())
                                {
                                    try
                                    {
                                        // Row 4 reads progs[3 + pupindex, 1]. With pupindex 2 that
                                        // is progs[5, 1].
                                        string strPath = progs[3 + pupindex, 1].ToString();
                                        //launch program or change default
                                        if (!schangeprog)
                                        {
                                            ShellExecute(strPath, "");
                                        }
                                        else
                                        {
                                            //video player
                                            if (sdefault_change == flvideo)
                                            {
                                                flvideo = strPath;
                                            }
                                            if (sdefault_change == flmusic)
                                            {
                                                flmusic = strPath;
                                            }
                                            if (sdefault_change == flpics)
                                            {
                                                flpics = strPath;
                                            }
                                            if (sdefault_change == flcal)
                                            {
                                                flcal = strPath;
                                            }
                                            if (sdefault_change == flcontact)
                                            {
                                                flcontact = strPath;
                                            }
                                            if (sdefault_change == flnotes)
                                            {
                                                flnotes = strPath;
                                            }
                                            if (sdefault_change == fltasks)
                                            {
                                                fltasks = strPath;
                                            }
                                            if (sdefault_change == flemail)
                                            {
                                                flemail = strPath;
                                            }
                                            if (sdefault_change == flwifi)
                                            {
                                                flwifi = strPath;
                                            }
                                            if (sdefault_change == flinternet)
                                            {
                                                flinternet = strPath;
                                            }
                                            if (sdefault_change == flbluetooth)
                                            {
                                                flbluetooth = strPath;
                                            }
                                            if (sdefault_change == flphone)
                                            {
                                                flphone = strPath;
                                            }
                                            SAVECURRENT();
                                            CHANGEPROGRETURN();
                                        }
                                    }
                                    catch
                                    {
                                        Exception ex = new Exception();
                                    }
                                }


                            }
                        }
                    }
                    if (is_infob5)
                    {
                        if ((Control.MousePosition.X - mdownloc) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            if ((mdownloc - Control.MousePosition.X) < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                            {
                                //screen 3
                                Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                                Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                                Graphics screen = CreateGraphics();

                                Img_megb5 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                                is_infob5 = false;
                                draw_current3(0, 0, g_screen3);

                                DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                                g_screen3.Dispose();
                                Img_screen3.Dispose();
                                screen.Dispose();

                                if (infob5_pressed())
                                {
                                    try
                                    {
                                        // Row 5 reads the last visible entry, progs[4 + pupindex,
                                        // 1], so the five rows cover indexes pupindex to pupindex
                                        // + 4.
                                        string strPath = progs[4 + pupindex, 1].ToString();
                                        //launch program or change default
                                        if (!schangeprog)
                                        {
                                            ShellExecute(strPath, "");
                                        }
                                        else
                                        {
                                            //video player
                                            if (sdefault_change == flvideo)
                                            {
                                                flvideo = strPath;
                                            }
                                            if (sdefault_change == flmusic)
                                            {
                                                flmusic = strPath;
                                            }
                                            if (sdefault_change == flpics)
                                            {
                                                flpics = strPath;
                                            }
                                            if (sdefault_change == flcal)
                                            {
                                                flcal = strPath;
                                            }
                                            if (sdefault_change == flcontact)
                                            {
                                                flcontact = strPath;
                                            }
                                            if (sdefault_change == flnotes)
                                            {
                                                flnotes = strPath;
                                            }
                                            if (sdefault_change == fltasks)
                                            {
                                                fltasks = strPath;
                                            }
                                            if (sdefault_change == flemail)
                                            {
                                                flemail = strPath;
                                            }
                                            if (sdefault_change == flwifi)
                                            {
                                                flwifi = strPath;
                                            }
                                            if (sdefault_change == flinternet)
                                            {
                                                flinternet = strPath;
                                            }
                                            if (sdefault_change == flbluetooth)
                                            {
                                                flbluetooth = strPath;
                                            }
                                            if (sdefault_change == flphone)
                                            {
                                                flphone = strPath;
                                            }
                                            SAVECURRENT();
                                            CHANGEPROGRETURN();
                                        }
                                    }
                                    catch
                                    {
                                        Exception ex = new Exception();
                                    }
                                }


                            }
                        }
                    }

                    #endregion

                    #region shortcut-buttons
                    // The info rows on screen 0 only restore their pda_meg image and redraw the
                    // screen. No launch or other action follows the release.
                    if (is_info1)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        // Screen 0 is composed off-screen and copied whole, so restoring one row's
                        // image still redraws every part of the screen.
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_meg1 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_meg.gif"));
                        is_info1 = false;
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    // The second row is handled like the first. Each row has its own image field,
                    // but all load the same file.
                    if (is_info2)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_meg2 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_meg.gif"));
                        is_info2 = false;
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    if (is_info3)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_meg3 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_meg.gif"));
                        is_info3 = false;
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    if (is_info4)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_meg4 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_meg.gif"));
                        is_info4 = false;
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    if (is_info5)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_meg5 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_meg.gif"));
                        is_info5 = false;
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }

                    #endregion
                    #endregion
                    #endregion

                    #region screen1

                    //screen 1
                    //calendar = program shortcut
                    if (iscal)
                    {
                        // currentpopup is set before the press test, so it names the last popup
                        // button released even when the release missed the button.
                        currentpopup = "cal";
                        // This button is redrawn straight onto the form at mcalx, mcaly, not
                        // through an off-screen copy of the whole screen.
                        Graphics screen = CreateGraphics();

                        // The calendar button's image is reloaded before drawing, so it is shown
                        // released even when the release misses it.
                        Img_cal = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_cal.gif"));
                        iscal = false;
                        drawcal(mcalx, mcaly, screen);
                        screen.Dispose();
                        // cal_pressed decides whether the release is on the button. Only then does
                        // the popup open or close.
                        if (cal_pressed())
                        {

                            //opened meg
                            if (!is_meg)
                            {
                                //close other menu
                                is_meg = true;
                                // The popup slides in megspeed + 1 steps. The 30/100/240 base
                                // distances are scaled by screensize and split into megspeed
                                // parts.
                                for (int j = 0; j <= megspeed; j++)
                                {
                                    // With screensize 1 and megspeed 5, each step is 6, 20 and 48
                                    // pixels. The loop runs 6 times, so the popup moves 36, 120
                                    // and 288 pixels in total.
                                    SLIDEUPMEG((int)(30 / screensize / megspeed), (int)(100 / screensize / megspeed), (int)(240 / screensize / megspeed));

                                }
                            }
                            else
                            {
                                // Closing uses the same step sizes and step count as opening, so
                                // the popup moves back the same total distance.
                                for (int j = 0; j <= megspeed; j++)
                                {
                                    SLIDEDOWNMEG((int)(30 / screensize / megspeed), (int)(100 / screensize / megspeed), (int)(240 / screensize / megspeed));
                                }
                                // is_meg is set true before sliding up but cleared only after
                                // sliding down. The calendar and tasks buttons share this flag, so
                                // a popup opened by one is closed by a press of the other.
                                is_meg = false;
                            }


                        }
                    }
                    //tasks = program shortcut
                    if (istasks)
                    {
                        // Setting currentpopup to tasks replaces any earlier cal value, even when
                        // the release misses this button.
                        currentpopup = "tasks";
                        Graphics screen = CreateGraphics();

                        Img_tasks = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_tasks.gif"));
                        istasks = false;
                        // The tasks button is drawn straight onto the form at tasksx, tasksy, like
                        // the calendar button.
                        drawtasks(tasksx, tasksy, screen);
                        screen.Dispose();
                        if (tasks_pressed())
                        {

                            //opened meg
                            if (!is_meg)
                            {
                                //close other menu
                                is_meg = true;
                                for (int j = 0; j <= megspeed; j++)
                                {
                                    // Here the truncation to int happens before the division by
                                    // megspeed, unlike the calendar block above, so the step sizes
                                    // can differ by rounding.
                                    SLIDEUPMEG((int)(30 / screensize) / megspeed, (int)(100 / screensize) / megspeed, (int)(240 / screensize) / megspeed);
                                }
                            }
                            else
                            {
                                for (int j = 0; j <= megspeed; j++)
                                {
                                    SLIDEDOWNMEG((int)(30 / screensize) / megspeed, (int)(100 / screensize) / megspeed, (int)(240 / screensize) / megspeed);
                                }
                                is_meg = false;
                            }

                        }
                    }



                    //up
                    //cbluetooth
                    if (iscbluetooth)
                    {
                        // Each c*, e* and org* shortcut button below redraws only its own image on
                        // the form, then launches its stored path when the release is on it.
                        Graphics g = CreateGraphics();

                        Img_cbluetooth = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_cbluetooth.gif"));
                        iscbluetooth = false;
                        drawbluetoothc(bluetoothcx, bluetoothcy, g);
                        g.Dispose();

                        // cbluetooth_pressed decides whether the release is still on the button. A
                        // release off the button only restores the image.
                        if (cbluetooth_pressed())
                        {
                            // If flbluetooth is null, IndexOf throws and the outer catch ends the
                            // handler before the highlight flags are cleared.
                            string program = flbluetooth;
                            string arguments = "";
                            // A stored shortcut may hold the program path and its arguments joined
                            // by the marker ~@. The text after the first ~@ is passed as
                            // arguments. For example, "prog.exe~@-x" runs prog.exe with -x. The
                            // other shortcuts below do the same.
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                // arguments takes the text after the two marker characters, so an
                                // entry that ends in ~@ gives an empty argument string.
                                arguments = program.Substring(marker + 2);
                                // program keeps the text before the first marker. For example,
                                // "a.exe~@-x~@-y" runs a.exe with "-x~@-y".
                                program = program.Substring(0, marker);
                            }
                            // ShellExecute gets the program part and the argument part separately.
                            // A path with no marker runs with an empty argument string.
                            ShellExecute(program, arguments);
                        }

                    }
                   
                    //up
                    if (isup)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_up = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_up.gif"));
                        isup = false;
                        // The arrow sits 58/screensize pixels in from the right edge and
                        // 240/screensize pixels up from the bottom. On a 480 by 640 screen with
                        // screensize 1, that is x 422, y 400.
                        drawup(screenwidth - 58 / screensize, screenheight-240/screensize, g_screen0);
                        if (up_pressed())
                        {
                            // One pair of arrows scrolls the appointment list and the task list
                            // together, and each stops at its own limit.
                            if (calindex > 0)
                            {
                                calindex -= 1;
                            }
                            if (taskindex > 0)
                            {
                                taskindex -= 1;
                            }
                        }
                        
             
                        // draw_current0 then rebuilds screen 0 with the new calindex and taskindex
                        // before the copy to the form.
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }
                    //down
                    if (isdown)
                    {
                        //screen 0
                        Bitmap Img_screen0 = new Bitmap(screenwidth, screenheight);
                        Graphics g_screen0 = Graphics.FromImage(Img_screen0);
                        Graphics screen = CreateGraphics();

                        Img_down = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_down.gif"));
                        isdown = false;
                        // The down arrow is 120/screensize pixels up from the bottom. On a
                        // 640-pixel-high screen with screensize 1 it sits at y 520, 120 pixels
                        // below the up arrow.
                        drawdown(screenwidth - 58 / screensize, screenheight-120/screensize, g_screen0);
                        // caldown is recomputed on each down press. With 5 appointment rows shown,
                        // 12 appointments give a limit of 7. With fewer than 5, caldown is
                        // negative and calindex does not move.
                        caldown = appts.GetLength(0) - 5;
                        if (down_pressed())
                        {
                            // For example, with 12 appointments caldown is 7, so calindex stops at
                            // 7 and the last row shown is the twelfth appointment.
                            if (calindex < caldown)
                            {
                                calindex += 1;
                            }
                            // taskdown is not recomputed here, so the task limit is the last value
                            // stored in it.
                            if (taskindex < taskdown)
                            {
                                taskindex += 1;
                            }
                        }
                        
                      
                        draw_current0(0, 0, g_screen0);

                        DrawTransparentImage(Img_screen0, 0, 0, screen, Color.HotPink);
                        g_screen0.Dispose();
                        Img_screen0.Dispose();
                        screen.Dispose();
                    }

                    //cinternet
                    if (iscinternet)
                    {
                        Graphics g = CreateGraphics();

                        Img_cinternet = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_cinternet.gif"));
                        iscinternet = false;
                        drawinternetc(intercx, intercy, g);
                        g.Dispose();

                        // cinternet launches flinternet, the path the panel's internet entries
                        // restore and change.
                        if (cinternet_pressed())
                        {
                            string program = flinternet;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //cmail
                    if (iscmail)
                    {
                        Graphics g = CreateGraphics();

                        Img_cmail = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_cmail.gif"));
                        iscmail = false;
                        drawemailc(emailcx, emailcy, g);
                        g.Dispose();

                        // cmail launches flemail, the same path the email button further down
                        // uses.
                        if (cmail_pressed())
                        {
                            string program = flemail;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //csync
                    if (iscsync)
                    {
                        Graphics g = CreateGraphics();

                        Img_csync = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_csync.gif"));
                        iscsync = false;
                        drawsyncc(synccx, synccy, g);
                        g.Dispose();

                        if (csync_pressed())
                        {
                            // flsync is the only launched path here with no restore or change
                            // entry in the panel code above.
                            string program = flsync;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //cwifi
                    if (iscwifi)
                    {
                        Graphics g = CreateGraphics();

                        Img_cwifi = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_cwifi.gif"));
                        iscwifi = false;
                        drawwific(wificx, wificy, g);
                        g.Dispose();

                        // cwifi launches flwifi, the value the panel's wifi entries restore and
                        // change.
                        if (cwifi_pressed())
                        {
                            string program = flwifi;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }

                    //doubles as executeable shortcut
                    //enter1 / emusic
                    if (isemusic)
                    {
                        Graphics g = CreateGraphics();

                        Img_emusic = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_emusic.gif"));
                        drawmusic(musicx, musicy, g);
                        g.Dispose();

                        isemusic = false;

                        // emusic launches flmusic, the path the panel's music entries restore and
                        // change, after any ~@ arguments are split off.
                        if (emusic_pressed())
                        {
                            string program = flmusic;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //enter2 / epictures
                    if (isepictures)
                    {
                        Graphics g = CreateGraphics();

                        Img_epictures = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_epictures.gif"));
                        drawpics(picsx, picsy, g);
                        g.Dispose();

                        isepictures = false;

                        // epictures launches flpics, the pictures path from the panel.
                        if (epictures_pressed())
                        {
                            string program = flpics;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //enter3 / egames
                    if (isegame)
                    {
                        Graphics g = CreateGraphics();

                        Img_egames = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_egame.gif"));
                        drawgames(gamesx, gamesy, g);
                        g.Dispose();

                        isegame = false;
                        //no variable preset for check programs
                        egame_pressed();

                    }
                    //enter4 / evideos
                    if (isevideos)
                    {
                        Graphics g = CreateGraphics();

                        Img_evideos = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_evideos.gif"));
                        drawvid(vidx, vidy, g);
                        g.Dispose();

                        isevideos = false;
                        // evideos launches flvideo, the video shortcut path set through the panel.
                        if(evideos_pressed())
                        { 

                        string program = flvideo;
                        string arguments = "";
                        if (program.IndexOf("~@") > -1)
                        {
                            int marker = program.IndexOf("~@");
                            arguments = program.Substring(marker + 2);
                            program = program.Substring(0, marker);
                        }
                        ShellExecute(program, arguments);
                        }

                    }

                    //organizerbutton
                    //orgcal
                    if (isorgcal)
                    {
                        Graphics g = CreateGraphics();

                        Img_orgcal = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_orgcal.gif"));
                        drawcalendar(calx, caly, g);
                        g.Dispose();
                        isorgcal = false;
                        // orgcal launches flcal, which the panel's calendar entries restore and
                        // change.
                        if (orgcal_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"calendar")
                            string program = flcal;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //orgcontact
                   
                    if (isorgcontact)
                    {
                        Graphics g = CreateGraphics();

                        Img_orgcontact = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_orgcontact.gif"));
                        drawcontacts(contx, conty, g);
                        g.Dispose();
                        isorgcontact = false;
                        // orgcontact launches flcontact, the contacts path from the panel.
                        if (orgcontact_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"contacts")
                            string program = flcontact;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //orgnotes
                    if (isorgnotes)
                    {
                        Graphics g = CreateGraphics();

                        Img_orgnotes = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_orgnotes.gif"));
                        drawnotes(notex, notey, g);
                        g.Dispose();
                        isorgnotes = false;
                        // orgnotes launches flnotes, the notes path from the panel.
                        if (orgnotes_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"notes")
                            string program = flnotes;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }
                    //orgtasks
                    if (isorgtask)
                    {

                        Graphics g = CreateGraphics();

                        Img_orgtask = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_orgtask.gif"));
                        drawtask(taskx, tasky, g);
                        g.Dispose();
                        isorgtask = false;
                        // orgtasks launches fltasks, the tasks path from the panel.
                        if (orgtasks_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"tasks")
                            string program = fltasks;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);

                        }
                    }

                    //defaultbutton
                    //exit
                    if (isexit)
                    {
                        // The exit image is reloaded and drawn before either branch below, so it
                        // is shown released in both cases.
                        Graphics g = CreateGraphics();
                        Img_exit = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_exit.gif"));
                        drawexit(exitx, exity, g);
                        // isexit is cleared before the panel test, so the early return below still
                        // leaves it off.
                        isexit = false;
                        
                        // While the default-program panel is open, the exit button closes the
                        // panel and goes back to the list instead of quitting. It returns before
                        // the highlight flags below are cleared.
                        if (sdefault)
                        {
                            //roll back to menu;
                            sdefault = false;
                            CHANGEPROGRETURN();//show prog widget to act as a hotmap menu button
                            // The Graphics is disposed before the early return, because that
                            // return skips the dispose further down.
                            g.Dispose();
                            return;
                        }
                        //exit app
                        if (exit_pressed())
                        {
                            // Close is called while this handler is still running, and the
                            // Graphics is disposed after Close returns.
                            Close();
                        }
                        // Not reached when the panel branch above returns.
                        g.Dispose();
                    }
                    //email
                    if (isemail)
                    {
                        Graphics g = CreateGraphics();
                        Img_email = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_email.gif"));
                        drawemail(emailx, emaily, g);
                        g.Dispose();
                        isemail = false;
                        // The email button launches the same flemail path as the cmail button
                        // above.
                        if (email_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"email")
                            string program = flemail;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                        
                    }
                    //phone
                    if (isphone)
                    {
                        Graphics g = CreateGraphics();
                        Img_phone = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_phone.gif"));
                        drawphone(phonex, phoney, g);
                        g.Dispose();
                        isphone = false;
                        // The phone button launches flphone, the phone path from the panel.
                        if (phone_pressed())
                        {
                            //pre-defined unless changed by user quickbuttons or copy batch file into programs(naming must be"phone")
                            string program = flphone;
                            string arguments = "";
                            if (program.IndexOf("~@") > -1)
                            {
                                int marker = program.IndexOf("~@");
                                arguments = program.Substring(marker + 2);
                                program = program.Substring(0, marker);
                            }
                            ShellExecute(program, arguments);
                        }
                    }



                    #endregion screen1

                    #region slideleftright
                    // Release position for the flip tests. Horizontal flips need the touch to
                    // start in the outer quarter of the screen and travel at least a quarter of
                    // its width. Neither flip works while the panel is open.
                    muploc = Control.MousePosition.X;
                    // Both release coordinates are read once here, so all four flip tests below
                    // use the same point.
                    muplocy = Control.MousePosition.Y;
                    //left slide using mouse up location and mouse down location
                    if (mdownloc <= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4) && !sdefault)
                    {
                        // On a 480-pixel-wide screen the touch must go down at x 120 or less and
                        // end at least 120 pixels further right, for example down at 50 and up at
                        // 200.
                        if ((muploc - mdownloc) >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))//25
                        {
                            // The form's Graphics is created for the animation frames and disposed
                            // once they finish.
                            Graphics screen = CreateGraphics();
                            // Below screen -7 the error sound plays instead of the slide sound,
                            // but the animation still runs.
                            if (current < -7)
                            {
                                VolumeCurrent();
                                serror.Play();
                                VolumeReset();
                            }
                            else
                            {
                                VolumeCurrent();
                                // VolumeCurrent and VolumeReset surround each sound, so every flip
                                // plays its sound through the same pair of calls.
                                sslide.Play();
                                VolumeReset();
                            }
                           
                                //slide transition
                                for (double i = 0; i < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width); i += divwidth)//(25/height)
                                {
                                    // divwidth is the pixel step of each animation frame. The loop
                                    // draws about width/divwidth frames.
                                    scroll += divwidth;//+=(25/height): 4/8 ... for every slide=index of screen 4/8 pixels of transition for the width
                                    // The offset is cast to int for drawing, so a fractional
                                    // divwidth gives whole-pixel steps.
                                    scrollright((int)scroll, 0, screen);
                                }
                                screen.Dispose();
                                // scroll is shared by every flip animation, so it is set back to 0
                                // after each one.
                                scroll = 0;
                                //set current variables..
                                if (current > -1 && current < 4)
                                {
                                    // Only screens 0 to 3 step: a left flip takes 2 to 3, and 3 to
                                    // 4, which the wrap below turns into 0. Screens -2 and lower
                                    // keep their value, while -1 becomes 3.
                                    current++;
                                }
                                if (current == -1)
                                {
                                    // The wrap tests run after the step, so neither -1 nor 4
                                    // remains as the screen index after a horizontal flip from
                                    // screens 0 to 3.
                                    current = 3;
                                }
                                if (current == 4)
                                {
                                    current = 0;
                                }
                        }
                    }
                    //right slide
                    if (mdownloc >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4 * 3) && !sdefault)
                    {
                        // On a 480-pixel-wide screen the touch must go down at x 360 or more and
                        // end at least 120 pixels further left. width/4*3 is computed in integers,
                        // so a width of 481 also gives 360.
                        if ((mdownloc - muploc) >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 4))
                        {
                            Graphics screen = CreateGraphics();
                            if (current < -7)
                            {
                                VolumeCurrent();
                                serror.Play();
                                VolumeReset();
                            }
                            else
                            {
                                VolumeCurrent();
                                sslide.Play();
                                VolumeReset();
                            }
                           
                                for (double i = 0; i < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width); i += divwidth)
                                {
                                    scroll -= divwidth;
                                    // scroll runs negative here, down to minus the screen width,
                                    // and is passed to scrollleft.
                                    scrollleft((int)scroll, 0, screen);
                                
                                }
                                screen.Dispose();
                                scroll = 0;
                                //set current variables..
                                if (current > -1 && current < 4)
                                {
                                    // A right flip takes 1 to 0. From 0 the decrement gives -1,
                                    // which the wrap below turns into 3.
                                    current--;
                                }
                                if (current == -1)
                                {
                                    current = 3;
                                }
                                if (current == 4)
                                {
                                    current = 0;
                                }
                        }
                    }

                    #endregion slideleftright

                    #region slideupdown
                    //up slide
                    if (mdownlocy <= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 4) && !noflip && !sdefault)
                    {
                        // On a 640-pixel-high screen the touch must go down at y 160 or less and
                        // travel at least 160 pixels down.
                        if ((muplocy - mdownlocy) >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 4))
                        {
                            // Vertical flips always play the slide sound. Only horizontal flips
                            // play the error sound for screens below -7.
                            Graphics screen = CreateGraphics();
                            VolumeCurrent();
                            sslide.Play();
                            VolumeReset();
                                for (double i = 0; i < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height); i += divheight)
                                {
                                    scroll += divheight;
                                    // scroll grows by divheight each frame up to the screen
                                    // height. A height of 640 with a divheight of 8 gives 80
                                    // frames.
                                    scrolldown(0, (int)scroll, screen);
                               
                                }
                                screen.Dispose();
                                scroll = 0;
                                // Vertical flips also need a quarter-height drag starting in the
                                // outer quarter, and are skipped while noflip is set. An up flip
                                // from screens 0..3 goes 20 below (for example 2 to -18), and from
                                // -17 or lower or -7 or lower it goes up 10.
                                if (current <= -17 )
                                {
                                    // For example, -18 becomes -8 here.
                                    current += 10;
                                }
                                else if (current <= -7)
                                {
                                    // For example, -9 becomes 1, and -7 becomes 3.
                                    current += 10;
                                }
                                else if (current <= 3)
                                {
                                    // Values above 3 fall through all three tests and are left as
                                    // they are.
                                    current -= 20;
                                }

                        }
                    }
                    //down slide
                    if (mdownlocy >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 4 * 3) && !noflip && !sdefault)
                    {
                        // The down flip needs the touch to start at y 480 or more on a
                        // 640-pixel-high screen and travel at least 160 pixels up.
                        if ((mdownlocy - muplocy) >= (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 4))
                        {
                            Graphics screen = CreateGraphics();
                            VolumeCurrent();
                            sslide.Play();
                            VolumeReset();
                                for (double i = 0; i < (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height); i += divheight)
                                {
                                    scroll -= divheight;
                                    // scroll runs negative here, and scrollup receives it as the
                                    // vertical offset.
                                    scrollup(0, (int)scroll, screen);

                                }
                                screen.Dispose();
                                scroll = 0;
                                // A down flip goes up 20 from -17 or lower (for example -18 to 2)
                                // and down 10 from -7..3 (for example 1 to -9).
                                if (current <= -17)
                                {
                                    current += 20;
                                }
                                else if (current <= -7)
                                {
                                    // For example, -9 becomes -19, which a later down flip takes
                                    // to 1.
                                    current -= 10;
                                }
                                else if (current <= 3)
                                {
                                    current -= 10;
                                }

                        }
                    }
                    #endregion
                }

                #region cleanbuttons
                //close pup or other temporary screens
                iscal = false;
                // All highlight flags are cleared here on every release, including releases that
                // ended a flip, so no button stays drawn as held into the next touch.
                isdown = false;
                isup = false;
                isexit = false;
                isemail = false;
                istasks = false;
                isphone = false;
                isemusic = false;
                isepictures = false;
                isevideos = false;
                isorgcal = false;
                isorgcontact = false;
                isorgtask = false;
                isorgnotes = false;
                iscbluetooth = false;
                iscinternet = false;
                iscmail = false;
                iscsync = false;
                iscwifi = false;
                is_info1 = false;
                is_info2 = false;
                is_info3 = false;
                is_info4 = false;
                is_info5 = false;
                is_infob1 = false;
                is_infob2 = false;
                is_infob3 = false;
                is_infob4 = false;
                is_infob5 = false;
                // The keyboard key flags, the keyboard page flags, the date flags and is_sdefault
                // are not cleared here. Their own blocks above clear or keep them when they run.
                ispup = false;
                ispdown = false;

                #endregion
                //re-draw screen with new settings
                if (current == 3)
                {
                    #region screen3
                    //screen 3
                    Bitmap Img_screen3 = new Bitmap(screenwidth, screenheight);
                    // Screen 3 is rebuilt whenever it is current after the release, including when
                    // this release only flipped to it or opened the program list through
                    // CHANGEPROG.
                    Graphics g_screen3 = Graphics.FromImage(Img_screen3);
                    Graphics screen = CreateGraphics();

                    // Screen 3 is fully rebuilt after each release. All five row buttons share the
                    // one released image object.
                    Img_megb1 = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_megb.gif"));
                   Img_megb2 = Img_megb1;
                   Img_megb3 = Img_megb1;
                   Img_megb4 = Img_megb1;
                   Img_megb5 = Img_megb1;
                   // Img_pup is set back to the pda_pup image here, replacing the pda_pdown image
                   // that the down-arrow block may have stored in it.
                   Img_pup = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_pup.gif"));
                   // The exit image is reloaded as well, so the rebuilt screen 3 shows it
                   // released.
                   Img_exit = new Bitmap(flthemepath + fltheme + FIXPIC("\\pda_exit.gif"));
                   // With the new images in place, draw_current3 draws the list from the current
                   // pupindex.
                   draw_current3(0, 0, g_screen3);

                   DrawTransparentImage(Img_screen3, 0, 0, screen, Color.HotPink);
                   g_screen3.Dispose();
                   Img_screen3.Dispose();
                   screen.Dispose();

                    #endregion
                }

                // flipjustended swallows exactly one release: the release that ends a flip skips
                // all button and slide handling above, and the flag is cleared here so the next
                // release is handled normally.
                if (flipjustended)
                {
                    flipjustended = false;
                }


            }
            catch
            {
                // Any exception thrown while handling a release is discarded here, so a missing
                // theme image or a bad program entry leaves the screen as it was instead of ending
                // the launcher.
                Exception ex = new Exception();
            }
        }

    }
}

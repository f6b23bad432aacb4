using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Status;

namespace FlipSlide
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region PIM Checks

        /// <summary>
        /// The day's appointments sorted by start, each as its start time and subject. isnewcal
        /// tells whether there are any.
        /// </summary>
        private string[] CHECKAPPOINTMENTS(DateTime day)
        {
            List<Appointment> found = new List<Appointment>();
            try
            {
                foreach (Appointment appt in outlook.Appointments.Items)
                {
                    if (appt.Start.Date == day.Date) { found.Add(appt); }
                }
            }
            catch { Exception exp = new Exception(); }
            found.Sort(delegate(Appointment a, Appointment b) { return a.Start.CompareTo(b.Start); });
            string[] list = new string[found.Count];
            for (int i = 0; i < found.Count; i++) { list[i] = found[i].Start.ToShortTimeString() + " " + found[i].Subject; }
            isnewcal = list.Length > 0;
            return list;
        }

        /// <summary>
        /// The subjects of the incomplete tasks due on or before the day, by due date. isnewtask
        /// tells whether there are any; taskdown is how far the down arrow may scroll them.
        /// </summary>
        private string[] CHECKTASKS(DateTime day)
        {
            List<Task> found = new List<Task>();
            try
            {
                foreach (Task tsk in outlook.Tasks.Items)
                {
                    if (!tsk.Complete && tsk.DueDate.Date <= day.Date) { found.Add(tsk); }
                }
            }
            catch { Exception exp = new Exception(); }
            found.Sort(delegate(Task a, Task b) { return a.DueDate.CompareTo(b.DueDate); });
            string[] list = new string[found.Count];
            for (int i = 0; i < found.Count; i++) { list[i] = found[i].Subject; }
            isnewtask = list.Length > 0;
            taskdown = list.Length - 5;
            return list;
        }

        private void CHECKEMAILS()
        {
            try { isnewemail = SystemState.MessagingTotalEmailUnread > 0; }
            catch { Exception exp = new Exception(); }
        }

        #endregion

        #region Hit Tests

        // Each test is true when the pointer (screen coordinates) lies in the rectangle its button
        // is drawn in, on the page that shows it: an image's position and its size / pscreensize.
        private bool INRECT(double x, double y, double w, double h) { Point p = Control.MousePosition; return p.X >= x && p.X < x + w && p.Y >= y && p.Y < y + h; }
        private bool INIMAGE(Bitmap img, double x, double y) { return INRECT(x, y, (int)(img.Width / pscreensize), (int)(img.Height / pscreensize)); }
        private bool ONPROGRAMS() { return current == 3 || schangeprog; }
        private bool ONCOMMUNICATION() { return current >= -20 && current <= -17; }
        private bool ONSETTINGS() { return current >= -10 && current <= -7 && !sdefault; }
        private bool ONKEYBOARD() { return ONSETTINGS() && is_keyboard; }
        private bool ONPANEL() { return sdefault && !schangeprog; }
        // Row r of the default-programs panel: the shortcut left of x 400, its radio from there.
        private bool SROW(int r, bool radio) { return ONPANEL() && INRECT(radio ? 400 / screensize : 0, (100 + 38 * r) / screensize, radio ? screenwidth : 400 / screensize, 38 / screensize); }

        //home
        private bool email_pressed() { return current == 0 && INIMAGE(Img_email, emailx, emaily); }
        private bool phone_pressed() { return current == 0 && INIMAGE(Img_phone, phonex, phoney); }
        private bool tasks_pressed() { return current == 0 && INIMAGE(Img_tasks, tasksx, tasksy); }
        private bool cal_pressed() { return current == 0 && INIMAGE(Img_cal, mcalx, mcaly); }
        private bool datel_pressed() { return current == 0 && INIMAGE(Img_date, datelx, dately) && Control.MousePosition.X < datecx; }
        private bool datec_pressed() { return current == 0 && INIMAGE(Img_date, datelx, dately) && Control.MousePosition.X >= datecx && Control.MousePosition.X < daterx; }
        private bool dater_pressed() { return current == 0 && INIMAGE(Img_date, datelx, dately) && Control.MousePosition.X >= daterx; }
        private bool info1_pressed() { return current == 0 && is_meg && INIMAGE(Img_meg1, megx - (int)(10 / screensize), megy + messageinc); }
        private bool info2_pressed() { return current == 0 && is_meg && INIMAGE(Img_meg2, megx - (int)(10 / screensize), megy + messageinc * 2); }
        private bool info3_pressed() { return current == 0 && is_meg && INIMAGE(Img_meg3, megx - (int)(10 / screensize), megy + messageinc * 3); }
        private bool info4_pressed() { return current == 0 && is_meg && INIMAGE(Img_meg4, megx - (int)(10 / screensize), megy + messageinc * 4); }
        private bool info5_pressed() { return current == 0 && is_meg && INIMAGE(Img_meg5, megx - (int)(10 / screensize), megy + messageinc * 5); }
        private bool up_pressed() { return current == 0 && is_meg && INIMAGE(Img_up, upx, upy); }
        private bool down_pressed() { return current == 0 && is_meg && INIMAGE(Img_down, downx, downy); }

        //organize
        private bool orgcal_pressed() { return current == 1 && INIMAGE(Img_orgcal, calx, caly); }
        private bool orgcontact_pressed() { return current == 1 && INIMAGE(Img_orgcontact, contx, conty); }
        private bool orgnotes_pressed() { return current == 1 && INIMAGE(Img_orgnotes, notex, notey); }
        private bool orgtasks_pressed() { return current == 1 && INIMAGE(Img_orgtask, taskx, tasky); }

        //entertainment
        private bool emusic_pressed() { return current == 2 && INIMAGE(Img_emusic, musicx, musicy); }
        private bool epictures_pressed() { return current == 2 && INIMAGE(Img_epictures, picsx, picsy); }
        private bool evideos_pressed() { return current == 2 && INIMAGE(Img_evideos, vidx, vidy); }
        private bool egame_pressed() { return current == 2 && INIMAGE(Img_egames, gamesx, gamesy); }

        //programs: one page image, its upper part above pdowny and its lower part from there
        private bool pup_pressed() { return ONPROGRAMS() && INRECT(pupx, pupy, (int)(Img_pup.Width / pscreensize), pdowny - pupy); }
        private bool pdown_pressed() { return ONPROGRAMS() && INRECT(pupx, pdowny, (int)(Img_pup.Width / pscreensize), pupy + (int)(Img_pup.Height / pscreensize) - pdowny); }
        private bool infob1_pressed() { return ONPROGRAMS() && INIMAGE(Img_megb1, (int)(10 / screensize), (int)(130 / screensize) + (int)(51 / screensize * 0)); }
        private bool infob2_pressed() { return ONPROGRAMS() && INIMAGE(Img_megb2, (int)(10 / screensize), (int)(130 / screensize) + (int)(51 / screensize * 2)); }
        private bool infob3_pressed() { return ONPROGRAMS() && INIMAGE(Img_megb3, (int)(10 / screensize), (int)(130 / screensize) + (int)(51 / screensize * 4)); }
        private bool infob4_pressed() { return ONPROGRAMS() && INIMAGE(Img_megb4, (int)(10 / screensize), (int)(130 / screensize) + (int)(51 / screensize * 6)); }
        private bool infob5_pressed() { return ONPROGRAMS() && INIMAGE(Img_megb5, (int)(10 / screensize), (int)(130 / screensize) + (int)(51 / screensize * 8)); }

        //communication
        private bool cmail_pressed() { return ONCOMMUNICATION() && INIMAGE(Img_cmail, emailcx, emailcy); }
        private bool cbluetooth_pressed() { return ONCOMMUNICATION() && INIMAGE(Img_cbluetooth, bluetoothcx, bluetoothcy); }
        private bool csync_pressed() { return ONCOMMUNICATION() && INIMAGE(Img_csync, synccx, synccy); }
        private bool cwifi_pressed() { return ONCOMMUNICATION() && INIMAGE(Img_cwifi, wificx, wificy); }
        private bool cinternet_pressed() { return ONCOMMUNICATION() && INIMAGE(Img_cinternet, intercx, intercy); }

        //settings: the volume bar in six steps from the left, and the default-programs button
        private bool progress0_pressed() { return ONSETTINGS() && INRECT(progressx, progressy, progressw / 6.0, progressh); }
        private bool progress1_pressed() { return ONSETTINGS() && INRECT(progressx + progressw / 6.0, progressy, progressw / 6.0, progressh); }
        private bool progress2_pressed() { return ONSETTINGS() && INRECT(progressx + progressw * 2 / 6.0, progressy, progressw / 6.0, progressh); }
        private bool progress3_pressed() { return ONSETTINGS() && INRECT(progressx + progressw * 3 / 6.0, progressy, progressw / 6.0, progressh); }
        private bool progress4_pressed() { return ONSETTINGS() && INRECT(progressx + progressw * 4 / 6.0, progressy, progressw / 6.0, progressh); }
        private bool progress5_pressed() { return ONSETTINGS() && INRECT(progressx + progressw * 5 / 6.0, progressy, progressw / 6.0, progressh); }
        private bool sdefault_pressed() { return ONSETTINGS() && INIMAGE(Img_sdefault, sdefaultx, sdefaulty); }

        //keyboard
        private bool kbkey_pressed() { return ONKEYBOARD() && Control.MousePosition.Y < kbazy && !kbexit_pressed(); }
        private bool kbexit_pressed() { return ONKEYBOARD() && INRECT(kbexitx, 0, screenwidth, kbheight); }
        private bool kbaz_pressed() { return ONKEYBOARD() && INRECT(kbazx, kbazy, kbwidth2, kbheight2); }
        private bool kb09_pressed() { return ONKEYBOARD() && INRECT(kb09x, kb09y, kbwidth2, kbheight2); }
        private bool kb___pressed() { return ONKEYBOARD() && INRECT(kb__x, kb__y, kbwidth2, kbheight2); }
        private bool kbleft_pressed() { return ONKEYBOARD() && INRECT(kbleftx, kblefty, kbwidth2 / 2, kbheight2); }
        private bool kbright_pressed() { return ONKEYBOARD() && INRECT(kbrightx, kbrighty, kbwidth2 / 2, kbheight2); }

        //default-programs panel
        private bool svideo_pressed() { return SROW(0, false); }
        private bool svideor_pressed() { return SROW(0, true); }
        private bool smusic_pressed() { return SROW(1, false); }
        private bool smusicr_pressed() { return SROW(1, true); }
        private bool spicture_pressed() { return SROW(2, false); }
        private bool spicturer_pressed() { return SROW(2, true); }
        private bool scalendar_pressed() { return SROW(3, false); }
        private bool scalendarr_pressed() { return SROW(3, true); }
        private bool scontacts_pressed() { return SROW(4, false); }
        private bool scontactsr_pressed() { return SROW(4, true); }
        private bool snotes_pressed() { return SROW(5, false); }
        private bool snotesr_pressed() { return SROW(5, true); }
        private bool stasks_pressed() { return SROW(6, false); }
        private bool stasksr_pressed() { return SROW(6, true); }
        private bool semail_pressed() { return SROW(7, false); }
        private bool semailr_pressed() { return SROW(7, true); }
        private bool swifi_pressed() { return SROW(8, false); }
        private bool swifir_pressed() { return SROW(8, true); }
        private bool sinternet_pressed() { return SROW(9, false); }
        private bool sinternetr_pressed() { return SROW(9, true); }
        private bool sbluetooth_pressed() { return SROW(10, false); }
        private bool sbluetoothr_pressed() { return SROW(10, true); }
        private bool sphone_pressed() { return SROW(11, false); }
        private bool sphoner_pressed() { return SROW(11, true); }
        private bool scancel_pressed() { return ONPANEL() && INRECT(0, 560 / screensize, 240 / screensize, screenheight); }
        private bool sdone_pressed() { return ONPANEL() && INRECT(240 / screensize, 560 / screensize, screenwidth, screenheight); }

        //every page
        private bool exit_pressed() { return INIMAGE(Img_exit, exitx, exity); }

        #endregion
    }
}

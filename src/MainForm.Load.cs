using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsMobile.PocketOutlook;
namespace FlipSlide
{
    public partial class MainForm : Form
    {
        private void MainForm_Load(object sender, EventArgs e)
        {
            #region Screen Resolution Resize
            try
            {
                FileInfo fileCheck = new FileInfo("\\FlipSlideLaunch.ini");
                if (fileCheck.Exists)
                {
                    int marker = 0;
                    StreamReader sr = new StreamReader(@"\FlipSlideLaunch.ini");
                    while (!sr.EndOfStream)
                    {
                        string tmp = sr.ReadLine();
                        if (marker == 0) { flzip = tmp; }
                        if (marker == 1) { fltheme = tmp; }
                        if (marker == 2) { flvideo = tmp; }
                        if (marker == 3) { flmusic = tmp; }
                        if (marker == 4) { flpics = tmp; }
                        if (marker == 5) { flcal = tmp; }
                        if (marker == 6) { flcontact = tmp; }
                        if (marker == 7) { flnotes = tmp; }
                        if (marker == 8) { fltasks = tmp; }
                        if (marker == 9) { flemail = tmp; }
                        if (marker == 10) { flwifi = tmp; }
                        if (marker == 11) { flinternet = tmp; }
                        if (marker == 12) { flbluetooth = tmp; }
                        if (marker == 13) { flsync = tmp; }
                        if (marker == 14) { flphone = tmp; }
                        marker++;
                    }
                    sr.Close();
                }
                if (Screen.PrimaryScreen.Bounds.Width == 320 || Screen.PrimaryScreen.Bounds.Width == 240) { screensize = 2; }
                if (Screen.PrimaryScreen.Bounds.Width == 640 || Screen.PrimaryScreen.Bounds.Width == 480) { screensize = 1; }
                if (!fileCheck.Exists && (Screen.PrimaryScreen.Bounds.Width == 320 || Screen.PrimaryScreen.Bounds.Width == 240)) { fltheme = "QVGADefault"; }
                if (Screen.PrimaryScreen.Bounds.Width == 320 || Screen.PrimaryScreen.Bounds.Width == 240) { if (fltheme.ToUpper().IndexOf("QVGA") > -1) { pscreensize = 1; } }
                if (Screen.PrimaryScreen.Bounds.Width == 320 || Screen.PrimaryScreen.Bounds.Width == 240) { if (fltheme.ToUpper().IndexOf("QVGA") == -1) { pscreensize = 2; } }
                if (Screen.PrimaryScreen.Bounds.Width == 640 || Screen.PrimaryScreen.Bounds.Width == 480) { if (fltheme.ToUpper().IndexOf("QVGA") > -1) { pscreensize = .5; } }
                if (Screen.PrimaryScreen.Bounds.Width == 640 || Screen.PrimaryScreen.Bounds.Width == 480) { if (fltheme.ToUpper().IndexOf("QVGA") == -1) { pscreensize = 1; } }

                //Check if Screen is QVGA Size
                if (Screen.PrimaryScreen.Bounds.Width == 320 || Screen.PrimaryScreen.Bounds.Width == 240)
                {
                    //Set Preview Sizes
                    screensize = 2;
                    messageinc = (Int32)(50 / screensize);

                    upx = Screen.PrimaryScreen.Bounds.Width - (Int32)(58 / screensize);
                    upy = Screen.PrimaryScreen.Bounds.Height + (Int32)(48 / screensize);

                    downx = Screen.PrimaryScreen.Bounds.Width - (Int32)(58 / screensize);
                    downy = Screen.PrimaryScreen.Bounds.Height + (Int32)(168 / screensize);

                    volumey = (Int32)(172 / screensize);
                    volumex = (Int32)(80 / screensize);

                    volume2y = (Int32)(282 / screensize);
                    volume2x = (Int32)(80 / screensize);

                    sdefaulty = (Int32)(292 / screensize);
                    sdefaultx = (Int32)(80 / screensize);

                    sweathery = (Int32)(382 / screensize);
                    sweatherx = (Int32)(80 / screensize);

                    sthemey = (Int32)(472 / screensize);
                    sthemex = (Int32)(80 / screensize);

                    progressy = (Int32)(228 / screensize);
                    progressx = (Int32)(106 / screensize);

                    progress2y = (Int32)(338 / screensize);
                    progress2x = (Int32)(106 / screensize);

                    progressw = (Int32)(270 / screensize);
                    progressh = (Int32)(44 / screensize);

                    kblefty = (Int32)(560 / screensize);

                    kbrightx = (Int32)(80 / screensize);
                    kbrighty = (Int32)(560 / screensize);

                    kbexitx = (Int32)(385 / screensize);

                    kbtextx = (Int32)(20 / screensize);
                    kbtexty = (Int32)(25 / screensize);

                    kbwidth = (Int32)(96 / screensize);
                    kbheight = (Int32)(80 / screensize);

                    kbwidth2 = (Int32)(160 / screensize);
                    kbheight2 = (Int32)(80 / screensize);

                    kbspacex = (Int32)(96 / screensize);
                    kbspacey = (Int32)(480 / screensize);

                    kbcapsx = (Int32)(192 / screensize);
                    kbcapsy = (Int32)(480 / screensize);

                    kbshiftx = (Int32)(288 / screensize);
                    kbshifty = (Int32)(480 / screensize);

                    kbclearx = (Int32)(384 / screensize);
                    kbcleary = (Int32)(480 / screensize);

                    kbazy = (Int32)(560 / screensize);
                    kb09x = (Int32)(160 / screensize);
                    kb09y = (Int32)(560 / screensize);
                    kb__x = (Int32)(320 / screensize);
                    kb__y = (Int32)(560 / screensize);

                    megx = (Int32)(20 / screensize);
                    megy = (Int32)(640 / screensize);

                    exitx = (Int32)(380 / screensize);
                    exity = (Int32)(19 / screensize);

                    timex = (Int32)(50 / screensize);
                    timey = (Int32)(180 / screensize);

                    seperatorx = (Int32)(61 / screensize);
                    seperatory = (Int32)(350 / screensize);

                    datelx = (Int32)(10 / screensize);
                    dately = (Int32)(350 / screensize);

                    daterx = (Int32)(419 / screensize);
                    datery = (Int32)(350 / screensize);

                    datecx = (Int32)(80 / screensize);
                    datecy = (Int32)(350 / screensize);

                    emailx = (Int32)(23 / screensize);
                    emaily = (Int32)(400 / screensize);

                    phonex = (Int32)(134 / screensize);
                    phoney = (Int32)(400 / screensize);

                    tasksx = (Int32)(247 / screensize);
                    tasksy = (Int32)(400 / screensize);

                    mcalx = (Int32)(360 / screensize);
                    mcaly = (Int32)(400 / screensize);

                    contx = (Int32)(64 / screensize);
                    conty = (Int32)(398 / screensize);

                    calx = (Int32)(64 / screensize);
                    caly = (Int32)(172 / screensize);

                    taskx = (Int32)(291 / screensize);
                    tasky = (Int32)(172 / screensize);

                    notex = (Int32)(291 / screensize);
                    notey = (Int32)(398 / screensize);

                    musicx = (Int32)(64 / screensize);
                    musicy = (Int32)(172 / screensize);

                    picsx = (Int32)(64 / screensize);
                    picsy = (Int32)(398 / screensize);

                    vidx = (Int32)(291 / screensize);
                    vidy = (Int32)(172 / screensize);

                    gamesx = (Int32)(291 / screensize);
                    gamesy = (Int32)(398 / screensize);

                    pupx = (Int32)(402 / screensize);
                    pupy = (Int32)(130 / screensize);

                    pdownx = (Int32)(402 / screensize);
                    pdowny = (Int32)(385 / screensize);

                    paddplusy = (Int32)(102 / screensize);

                    ptextx = (Int32)(20 / screensize);
                    ptexty = (Int32)(156 / screensize);

                    ptextplusy = (Int32)(104 / screensize);

                    emailcx = (Int32)(64 / screensize);
                    emailcy = (Int32)(150 / screensize);

                    bluetoothcx = (Int32)(64 / screensize);
                    bluetoothcy = (Int32)(300 / screensize);

                    synccx = (Int32)(178 / screensize);
                    synccy = (Int32)(450 / screensize);

                    wificx = (Int32)(291 / screensize);
                    wificy = (Int32)(300 / screensize);

                    intercx = (Int32)(291 / screensize);
                    intercy = (Int32)(150 / screensize);
                }
                else if (screenwidth == 480 || screenwidth == 640) { if (fltheme.ToUpper().IndexOf("QVGA") == -1) { pscreensize = 1; } }
                if (screenwidth == 480 || screenwidth == 640) { if (fltheme.ToUpper().IndexOf("QVGA") > -1) { pscreensize = .5; } }

                if (!fileCheck.Exists)
                {
                    StreamWriter sw = new StreamWriter(@"\FlipSlideLaunch.ini", false);
                    sw.WriteLine(flzip);
                    if (screensize < 2) { sw.WriteLine(fltheme); }
                    else { fltheme = "QVGADefault"; sw.WriteLine(fltheme); }
                    sw.WriteLine(flvideo);
                    sw.WriteLine(flmusic);
                    sw.WriteLine(flpics);
                    sw.WriteLine(flcal);
                    sw.WriteLine(flcontact);
                    sw.WriteLine(flnotes);
                    sw.WriteLine(fltasks);
                    sw.WriteLine(flemail);
                    sw.WriteLine(flwifi);
                    sw.WriteLine(flinternet);
                    sw.WriteLine(flbluetooth);
                    sw.WriteLine(flsync);
                    sw.WriteLine(flphone);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Weather from CAB
            try { weather2 = GETWEATHER(flzip); weatheraddr = GETWEATHERPIC(flzip); Img_Weather = LoadPicture(weatheraddr); gotweather = true; }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Event Watchers
            EVENTCHECK();
            #endregion

            #region Initializes Event Check Items
            outlook = new OutlookSession();
            task = TypeDescriptor.GetProperties(tasktype)["Subject"];
            calendar = TypeDescriptor.GetProperties(caltype)["Date"];
            email = TypeDescriptor.GetProperties(mailtype)["Recieved"];
            CHECKEMAILS();
            appts = CHECKAPPOINTMENTS(jsdate);
            tsks = CHECKTASKS(jsdate);
            #endregion

            #region Sound Initializations
            sclick = new Sound(flthemepath + fltheme + FIXPIC(@"\" + "click.wav"));
            sslide = new Sound(flthemepath + fltheme + FIXPIC(@"\" + "slide.wav"));
            serror = new Sound(flthemepath + fltheme + FIXPIC(@"\" + "stop.wav"));
            volumewas = (Int32)sclick.GetVolume();
            #endregion

            #region Get Image Backgrounds
            Img_orgcal = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_orgcal.gif"));
            Img_orgcontact = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_orgcontact.gif"));
            Img_orgnotes = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_orgnotes.gif"));
            Img_orgtask = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_orgtask.gif"));
            Img_Communication = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_communication.jpg"));
            Img_Home = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_home.jpg"));
            Img_Programs = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_programs.jpg"));
            Img_Settings = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_settings.jpg"));
            Img_Organize = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_organize.jpg"));
            Img_Entertainment = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_entertainment.jpg"));

            Img_emusic = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_emusic.gif"));
            Img_epictures = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_epictures.gif"));
            Img_evideos = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_evideos.gif"));

            Img_cbluetooth = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_cbluetooth.gif"));
            Img_cinternet = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_cinternet.gif"));
            Img_cmail = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_cmail.gif"));
            Img_csync = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_csync.gif"));
            Img_cwifi = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_cwifi.gif"));

            Img_meg1 = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_meg.gif"));
            Img_up = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_up.gif"));
            Img_down = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_down.gif"));
            Img_cal = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_cal.gif"));
            Img_meg2 = Img_meg1; Img_meg3 = Img_meg1; Img_meg4 = Img_meg1; Img_meg5 = Img_meg1;
            Img_new = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_new.gif"));

            Img_megb1 = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_megb.gif"));
            Img_megb2 = Img_megb1; Img_megb3 = Img_megb1; Img_megb4 = Img_megb1; Img_megb5 = Img_megb1;

            Img_volume = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "volume2.gif"));
            Img_progress = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "progress.gif"));
            Img_egames = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_egame.gif"));

            Img_default = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_default.gif"));
            Img_battery = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "Battery-100.gif"));

            Img_padd1 = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_add.gif"));
            Img_sdefault = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_sdefault.gif"));
            Img_stheme = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_stheme.gif"));
            Img_sweather = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_sweather.gif"));
            Img_padd2 = Img_padd1; Img_padd3 = Img_padd1; Img_padd4 = Img_padd1; Img_padd5 = Img_padd1; Img_padd6 = Img_padd1; Img_padd7 = Img_padd1; Img_padd8 = Img_padd1; Img_padd9 = Img_padd1; Img_padd10 = Img_padd1;

            Img_pup = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_pup.gif"));
            Img_date = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_datel.gif"));

            Img_keyboard = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_keyboard.jpg"));
            Img_kbleft = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_keyboardl.gif"));
            Img_kbright = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_keyboardr.gif"));
            Img_kbok = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_keyboardx.gif"));
            Img_kbkey = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_keyboardkey.gif"));

            HeaderImg = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_back.jpg"));
            Img_exit = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_exit.gif"));
            Img_email = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_email.gif"));
            Img_phone = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_phone.gif"));
            Img_tasks = new Bitmap(flthemepath + fltheme + FIXPIC(@"\" + "pda_tasks.gif"));
            #endregion

            #region Read Volume From File
            try
            {
                FileInfo fileCheck = new FileInfo("\\FlipSlide.ini");
                if (fileCheck.Exists)
                {
                    StreamReader sr = new StreamReader(@"\FlipSlide.ini");
                    string strFields = sr.ReadLine();
                    sr.Close();
                    int strval = Convert.ToInt32(strFields);
                    if (strval == (int)Volumes.OFF) { strval = 0; }
                    if (strval == (int)Volumes.LOW) { strval = 20; }
                    if (strval == (int)Volumes.NORMAL) { strval = 40; }
                    if (strval == (int)Volumes.MEDIUM) { strval = 60; }
                    if (strval == (int)Volumes.HIGH) { strval = 80; }
                    if (strval == (int)Volumes.VERY_HIGH) { strval = 100; }
                    sclick.SetVolume(Convert.ToUInt32(strval));
                    sslide.SetVolume(Convert.ToUInt32(strval));
                    serror.SetVolume(Convert.ToUInt32(strval));
                    progressval = Convert.ToInt32(strval);
                }
                else
                {
                    sclick.SetVolume(40);
                    sslide.SetVolume(40);
                    serror.SetVolume(40);
                    progressval = 40;
                }
            }
            catch { Exception exp = new Exception(); }
            #endregion

            FullScreen.StartFullScreen(this);
        }

        private void VolumeReset()
        {
            sclick.SetVolume((uint)volumewas);
            sslide.SetVolume((uint)volumewas);
            serror.SetVolume((uint)volumewas);
        }

        private void VolumeCurrent()
        {
            sclick.SetVolume((uint)progressval);
            sslide.SetVolume((uint)progressval);
            serror.SetVolume((uint)progressval);
        }

        private void checkprogs()
        {
            fileList = new string[50];
            filelp = 0;
            Int32 maxlines = 0;
            string progpath = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            if (progpath == "") { progpath = "\\Windows\\Start Menu\\Programs"; }
            List<String> files = new List<String>();
            ADDFILES(progpath, files);
            try { foreach (string f in fileList) { try { progs[maxlines, 1] = f; progs[maxlines, 0] = f.Replace(progpath + Path.DirectorySeparatorChar, ""); progs[maxlines, 0] = progs[maxlines, 0].Replace(".lnk", ""); if (progs[maxlines, 0].Length > 13) { progs[maxlines, 0] = progs[maxlines, 0].Substring(0, 13); } maxlines = maxlines + 1; } catch { Exception exp = new Exception(); } } }
            catch { Exception exp = new Exception(); }
            progmax = maxlines - 5;
        }

        private void ADDFILES(string folderName, List<String> files)
        {
            files.AddRange(Directory.GetFiles(folderName));
            files.Sort();
            fileList = files.ToArray();
        }

        private void EVENTCHECK()
        {
            #region Get Attributes
            SYSTEM_POWER_STATUS_EX ps = new SYSTEM_POWER_STATUS_EX();
            GetSystemPowerStatusEx(ps, false);
            if (Convert.ToInt32(ps.BatteryLifePercent) > 0 && Convert.ToInt32(ps.BatteryLifePercent) < 101) { battery = ps.BatteryLifePercent.ToString(); }
            #endregion

            #region Sets up Time Changed
            try { Timechange.Dispose(); Timechange = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.Time); Timechange.Changed += new ChangeEventHandler(Time_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Mail Changed
            try { mailchange1.Dispose(); mailchange1 = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.MessagingOtherEmailUnread); mailchange1.Changed += new ChangeEventHandler(mail1_Changed); }
            catch { Exception exp = new Exception(); }
            try { mailchange2.Dispose(); mailchange2 = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.MessagingTotalEmailUnread); mailchange2.Changed += new ChangeEventHandler(mail2_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Task Changed
            try { taskchange.Dispose(); taskchange = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.TasksActive); taskchange.Changed += new ChangeEventHandler(task_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Date Changed
            try { datechange.Dispose(); datechange = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.Date); datechange.Changed += new ChangeEventHandler(date_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Connect Changed
            try { connectchange.Dispose(); connectchange = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.ConnectionsCount); connectchange.Changed += new ChangeEventHandler(connect_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion

            #region Sets up Battery Changed
            try { batterychange.Dispose(); batterychange = new SystemState(Microsoft.WindowsMobile.Status.SystemProperty.PowerBatteryStrength); batterychange.Changed += new ChangeEventHandler(battery_Changed); }
            catch { Exception exp = new Exception(); }
            #endregion
        }

        private void date_Changed(object sender, ChangeEventArgs args)
        {
            CHECKEMAILS();
            tsks = CHECKTASKS(DateTime.Now);
            appts = CHECKAPPOINTMENTS(DateTime.Now);
            try { weather2 = GETWEATHER(flzip); weatheraddr = GETWEATHERPIC(flzip); Img_Weather = LoadPicture(weatheraddr); gotweather = true; }
            catch { Exception exp = new Exception(); }
        }

        private void connect_Changed(object sender, ChangeEventArgs args)
        {
            CHECKEMAILS();
            try { weather2 = GETWEATHER(flzip); weatheraddr = GETWEATHERPIC(flzip); Img_Weather = LoadPicture(weatheraddr); gotweather = true; }
            catch { Exception exp = new Exception(); }
        }

        private void battery_Changed(object sender, ChangeEventArgs args)
        {
            SYSTEM_POWER_STATUS_EX ps = new SYSTEM_POWER_STATUS_EX();
            GetSystemPowerStatusEx(ps, false);
            if (Convert.ToInt32(ps.BatteryLifePercent) > 0 && Convert.ToInt32(ps.BatteryLifePercent) < 101) { battery = ps.BatteryLifePercent.ToString(); }
        }

        private void mail1_Changed(object sender, ChangeEventArgs args)
        {
            CHECKEMAILS();
        }

        private void mail2_Changed(object sender, ChangeEventArgs args)
        {
            CHECKEMAILS();
        }

        private void task_Changed(object sender, ChangeEventArgs args)
        {
            tsks = CHECKTASKS(jsdate);
        }

        private void Time_Changed(object sender, ChangeEventArgs args)
        {
            Bitmap Img_Back = new Bitmap(screenwidth, screenheight);
            Graphics G_Back = Graphics.FromImage(Img_Back);
            Graphics displayGraphics = this.CreateGraphics();
            if (current == 0) { EVENTCHECK(); appts = CHECKAPPOINTMENTS(jsdate); tsks = CHECKTASKS(jsdate); CHECKEMAILS(); draw_current0(0, 0, G_Back); }
            if (current == 1) { draw_current1(0, 0, G_Back); }
            if (current == 2) { draw_current2(0, 0, G_Back); }
            if (current == 3) { draw_current3(0, 0, G_Back); }
            if (current == 4 || (current >= -20 && current <= -17)) { draw_current4(0, 0, G_Back); }
            if (current == 5 || (current >= -10 && current <= -7)) { draw_current5(0, 0, G_Back); }
            DrawTransparentImage(Img_Back, 0, 0, displayGraphics, Color.HotPink);
            G_Back.Dispose(); Img_Back.Dispose(); displayGraphics.Dispose();
        }
    }
}

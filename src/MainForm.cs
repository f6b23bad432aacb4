/*
 * Holds the state of the FlipSlide main form: lists and arrays for program and appointment
 * entries, fonts and brushes, bitmap slots, many boolean flags, and fixed pixel coordinates for
 * each screen's icons and the on-screen keyboard. It also holds application path settings, Pocket
 * Outlook and system-state objects, and timer and sound members. Every field initializer runs
 * before the constructor body, so values read from Screen.PrimaryScreen.Bounds and DateTime.Now
 * are fixed once, when the form is created. Two native functions from coredll are declared, one
 * for reading power status and one for starting processes.
 */
#region Using Directives

using System;

using System.ComponentModel;


using System.Runtime.InteropServices;

using System.Drawing;

using System.Drawing.Drawing2D;

using System.Drawing.Imaging;

using System.Resources;

using System.Threading;



using Microsoft.WindowsMobile.PocketOutlook;



using Microsoft.WindowsMobile.Status;


using System.Collections.Generic;


using System.Windows.Forms;




#endregion

namespace FlipSlide {
    public partial class MainForm : System.Windows.Forms.Form
    {



    #region Global Variables

    

    #region Programs List

    /// <summary>
    /// Five string lists, each created empty at construction, so they are non-null until
    /// reassigned.
    /// </summary>
    private List<string> apptlist = new List<string>();
    private List<string> apptlist1 = new List<string>();
    private List<string> apptlist2 = new List<string>();

    private List<string> apptlist3 = new List<string>();
    private List<string> apptlist4 = new List<string>();
    
    
    #endregion

    #region Screen Size
    
    /// <summary>
    /// screensize starts at 2, while pscreensize has no initializer and so starts at 0.0.
    /// </summary>
    private double screensize = 2;
    private double pscreensize;
    
    #endregion

    #region Home Progs
    /// <summary>
    /// progmax is 5, the same as the lengths of appts and tsks, so 0 through 4 is the valid index
    /// range for those arrays.
    /// </summary>
    private int progmax = 5;
    private string[] appts = new string[5];
    /// <summary>
    /// progs has 50 rows of two strings each and fileList has 50 entries; every slot starts null.
    /// </summary>
    private string[,] progs = new string[50, 2];
    private string[] tsks = new string[5];
    private string[] fileList = new String[50];
    
    #endregion

    #region Timer Class

    /// <summary>
    /// A System.Threading.Timer runs its callback on a thread-pool thread, not the UI thread, so
    /// any control access from that callback has to go through Control.Invoke.
    /// </summary>
    private System.Threading.Timer progtimer;
    /// <summary>
    /// Created unsignaled; an AutoResetEvent releases one waiting thread per Set and then resets
    /// itself.
    /// </summary>
    private System.Threading.AutoResetEvent autoEvent = new System.Threading.AutoResetEvent(false);

    
    #endregion
    

    #region Text Setup

    /// <summary>
    /// Captured once when the form is constructed; the initializer does not refresh it.
    /// </summary>
    private DateTime jsdate = DateTime.Now;
    private string currentpopup = "";

    /// <summary>
    /// Five bold sans-serif fonts sized 30, 16, 10, 8 and 6 points.
    /// </summary>
    private Font fnt = new Font(FontFamily.GenericSansSerif, 30, FontStyle.Bold);
    private Font fntprog = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
    private Font fntinfo = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
    private Font fntinfo2 = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
    private Font fntinfo3 = new Font(FontFamily.GenericSansSerif, 6, FontStyle.Bold);

    private int messageinc = 50;

    private Brush br = new SolidBrush(Color.WhiteSmoke);
    /// <summary>
    /// The three-argument FromArgb gives a fully opaque color (alpha 255) with red 167, green 158
    /// and blue 238.
    /// </summary>
    private Brush brprog = new SolidBrush(Color.FromArgb(167, 158, 238));
    private Brush br2 = new SolidBrush(Color.LightSlateGray);
    private Brush br3 = new SolidBrush(Color.White);
    
    private Brush brlk = new SolidBrush(Color.DarkOliveGreen);
    private Brush brdkbl = new SolidBrush(Color.MidnightBlue); 
    
    /// <summary>
    /// Formatted once at construction with the current culture's short time pattern, so it does not
    /// change on its own.
    /// </summary>
    private string stime = DateTime.Now.ToShortTimeString();


    /// <summary>
    /// upx and downx are 58 pixels left of the screen width, and upy and downy are the screen
    /// height plus 48 and plus 168, so both points lie below the bottom of the screen bounds. On a
    /// 480x640 screen this gives (422, 688) and (422, 808). Because they are read once, a later
    /// resolution or orientation change is not reflected.
    /// </summary>
    private int upx = Screen.PrimaryScreen.Bounds.Width-58;
    private int upy = Screen.PrimaryScreen.Bounds.Height + 48;
    
    private int downx = Screen.PrimaryScreen.Bounds.Width - 58;
    private int downy = Screen.PrimaryScreen.Bounds.Height + 168;

    #endregion

    #region Global Bitmaps


    /// <summary>
    /// Bitmap fields have no initializer and stay null until an image is assigned, so any use must
    /// come after loading.
    /// </summary>
    private Bitmap Img_volume;
    private Bitmap Img_volume2;
    private Bitmap Img_progress;

    private Bitmap HeaderImg;
    private Bitmap Img_new;

    private Bitmap Img_meg1;
    private Bitmap Img_meg2;
    private Bitmap Img_meg3;
    private Bitmap Img_meg4;
    private Bitmap Img_meg5;

    private Bitmap Img_megb1;
    private Bitmap Img_megb2;
    private Bitmap Img_megb3;
    private Bitmap Img_megb4;
    private Bitmap Img_megb5;
    

    private Bitmap Img_padd1;
    private Bitmap Img_padd2;
    private Bitmap Img_padd3;
    private Bitmap Img_padd4;
    private Bitmap Img_padd5;
    private Bitmap Img_padd6;
    private Bitmap Img_padd7;
    private Bitmap Img_padd8;
    private Bitmap Img_padd9;
    private Bitmap Img_padd10;

    private Bitmap Img_pup;
    private Bitmap Img_date;
    private Bitmap Img_default;


    private Bitmap Img_up;
    private Bitmap Img_battery;
    private Bitmap Img_cal;
    private Bitmap Img_down;
    private Bitmap Img_email;

    
    private Bitmap Img_Organize;
    private Bitmap Img_Home;
    private Bitmap Img_Entertainment;
    private Bitmap Img_Settings;
    private Bitmap Img_Programs;
    private Bitmap Img_Communication;

    private Bitmap Img_exit;
    
    private Bitmap Img_phone;
    private Bitmap Img_tasks;

    private Bitmap Img_orgcontact;
    private Bitmap Img_orgnotes;
    private Bitmap Img_orgtask;
    private Bitmap Img_orgcal;

    private Bitmap Img_emusic;
    private Bitmap Img_epictures;
    private Bitmap Img_evideos;
    private Bitmap Img_egames;

    private Bitmap Img_cbluetooth;
    private Bitmap Img_cinternet;
    private Bitmap Img_cmail;
    private Bitmap Img_csync;
    private Bitmap Img_cwifi;

    private Bitmap Img_Weather;

    private Bitmap Img_keyboard;
    private Bitmap Img_kbleft;
    private Bitmap Img_kbright;
    private Bitmap Img_kbok;
    private Bitmap Img_kbkey;
    private Bitmap Img_kbkey2;


    private Bitmap Img_sdefault;
    private Bitmap Img_stheme;
    private Bitmap Img_sweather;
    #endregion

    #region Bool Setup

    /// <summary>
    /// All these flags start false, the default for bool fields.
    /// </summary>
    private bool is_datel;
    private bool is_dater;
    private bool is_datec;
    private bool is_meg;

    private bool iscal;
    private bool isdown;
    private bool isup;
    private bool isexit;
    private bool isemail;
    private bool istasks;
    private bool isphone;

    private bool isemusic;
    private bool isegame;
    private bool isepictures;
    private bool isevideos;

    private bool ispup;
    private bool ispdown;
    
    private bool isorgcal;
    private bool isorgcontact;
    private bool isorgtask;
    private bool isorgnotes;

    private bool iscbluetooth;
    private bool iscinternet;
    private bool iscmail;
    private bool iscsync;
    private bool iscwifi;

    private bool isnewcal;
    private bool isnewtask;
    private bool isnewemail;

    private bool is_info1;
    private bool is_info2;
    private bool is_info3;
    private bool is_info4;
    private bool is_info5;

    private bool is_infob1;
    private bool is_infob2;
    private bool is_infob3;
    private bool is_infob4;
    private bool is_infob5;

    private bool is_kbclear;
    private bool is_kbshift;
    private bool is_kbcaps;
    private bool is_kbspace;
    private bool is_kbok;
    private bool is_kbleft;
    private bool is_kbright;
    private bool is_kbkey;

    private bool is_progress;

    private bool is_sdefault;
    private bool is_stheme;
    private bool is_sweather;

    

    #endregion

    #region Keyboard Art

    
    /// <summary>
    /// Two rows 110 pixels apart: the volume images sit at y 172 and 282, and the progress bars at
    /// y 228 and 338. Each bar is 270 by 44, so a bar starting at x 106 ends at x 376.
    /// </summary>
    private int volumey = 172;
    private int volumex = 80;
    private int volume2y = 282;
    private int volume2x = 80;

    private int progressy = 228;
    private int progressx = 106;
    private int progress2y = 338;
    private int progress2x = 106;
    private int progressw = 270;
    private int progressh = 44;

    /// <summary>
    /// is_kbaz starts true, while every other keyboard flag starts false.
    /// </summary>
    private string kbtext = "";
    private bool is_kbaz = true;
 
    private int kblefty = 560;
    private int kbrightx = 80;
    private int kbrighty = 560;

    private int kbexitx = 385;
    private int kbtextx = 20;
    private int kbtexty = 25;
    /// <summary>
    /// Upper-row keys are 96 by 80 pixels. The row at y 480 places space, caps, shift and clear at
    /// x 96, 192, 288 and 384, exactly one kbwidth apart.
    /// </summary>
    private int kbwidth = 96;
    private int kbheight = 80;

    /// <summary>
    /// The lower row sits at y 560, one kbheight (80) below the upper row. Its keys at x 80, 160
    /// and 320 use the wider 160-pixel kbwidth2.
    /// </summary>
    private int kbwidth2 = 160;
    private int kbheight2 = 80;


    private int kbspacex = 96;
    private int kbspacey = 480;

    private int kbcapsx = 192;
    private int kbcapsy = 480;

    private int kbshiftx = 288;
    private int kbshifty = 480;



    private int kbclearx = 384;
    private int kbcleary = 480;

    private int kbazy = 560;

    private int kb09x = 160;
    private int kb09y = 560;

    private int kb__x = 320;
    private int kb__y = 560;

    #endregion

    #region Settings

    /// <summary>
    /// Settings start with these values at construction. Most are bare executable names; flcontact
    /// includes a full path, and flsync names a .lnk shortcut.
    /// </summary>
    private string flzip = "05301";
    private string fltheme = "Default";
    /// <summary>
    /// Built from Application.StartupPath with a separator on each side of Themes, so the result
    /// ends in a separator and a theme folder or file name can be appended directly.
    /// </summary>
    private string flthemepath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "Themes" + System.IO.Path.DirectorySeparatorChar;
    private string flvideo = "wmplayer.exe"; private string flmusic = "wmplayer.exe"; private string flpics = "pimg.exe";
    private string flcal = "calendar.exe"; private string flcontact = "\\Windows\\poutlook.exe~@contacts"; private string flnotes = "notes.exe";

    private string fltasks = "tasks.exe"; private string flemail = "tmail.exe"; private string flwifi = "WLANUtility.exe";
    private string flinternet = "iexplore.exe"; private string flbluetooth = "wrlsmgr.exe";
    private string flsync = "async.lnk";
    private string flphone = "cprog.exe";

    /// <summary>
    /// Each field ending in o starts with the same value as its counterpart above without that
    /// suffix; for example, flzipo and flzip both start as 05301.
    /// </summary>
    private string flzipo = "05301";
    private string flthemeo = "Default";
    private string flvideoo = "wmplayer.exe"; private string flmusico = "wmplayer.exe"; private string flpicso = "pimg.exe";
    private string flcalo = "calendar.exe"; private string flcontacto = "\\Windows\\poutlook.exe~@contacts"; private string flnoteso = "notes.exe";

    private string fltaskso = "tasks.exe"; private string flemailo = "tmail.exe"; private string flwifio = "WLANUtility.exe";
    private string flinterneto = "iexplore.exe"; private string flbluetootho = "wrlsmgr.exe";
    private string flsynco = "async.lnk";
    private string flphoneo = "cprog.exe";

    #endregion

    #region BMP Plot variables

    private string battery = "";

    /// <summary>
    /// Absolute pixel positions; they are constants and do not scale with the screen size.
    /// </summary>
    private int megx = 20;
    private int megy = 640;
    private int exitx = 380;
    private int exity = 19;

    public int timex = 50;
    public int timey = 180;
    int seperatorx = 61;
    int seperatory = 350;
    int datelx = 10;
    int dately = 350;
    int daterx = 419;
    int datery = 350;

    int datecx = 80;
    int datecy = 350;

    /// <summary>
    /// The bottom icon row shares y 400, with x 23, 134, 247 and 360, about 112 pixels apart.
    /// </summary>
    int emailx = 23;
    int emaily = 400;

    int phonex = 134;
    int phoney = 400;

    int tasksx = 247;
    int tasksy = 400;
    
    int mcalx = 360; int mcaly = 400;

    /// <summary>
    /// A two-by-two grid with the left column at x 64, the right column at x 291, and rows at y 172
    /// and about 398.
    /// </summary>
    int contx = 64; int conty = 398; 
    int calx = 64; int caly = 172;
    int taskx = 291; int tasky = 172;
    int notex = 291; int notey = 398;

    /// <summary>
    /// The entertainment icons reuse exactly the same grid positions as the organizer icons above.
    /// </summary>
    int musicx = 64; int musicy = 172;
    int picsx = 64; int picsy = 398; 
    int vidx = 291; int vidy = 172;
    int gamesx = 291; int gamesy = 398;

    /// <summary>
    /// The up and down controls share x 402 and are 255 pixels apart vertically (130 and 385).
    /// </summary>
    int pupx = 402; int pupy = 130; 
    int pdownx = 402; int pdowny = 385;

    int paddplusy = 102; int ptextx = 20; int ptexty = 156; int ptextplusy = 104;
    
    /// <summary>
    /// The communication icons use the same two columns, 64 and 291. Sync sits alone at x 178, next
    /// to the 177.5 midpoint of those columns.
    /// </summary>
    int emailcx = 64; int emailcy = 150;
    int bluetoothcx = 64; int bluetoothcy = 300;
    int synccx = 178; int synccy = 450;
    int wificx = 291; int wificy = 300;
    int intercx = 291; int intercy = 150;

    /// <summary>
    /// Three settings buttons stacked at x 80 and y 292, 382 and 472, 90 pixels apart.
    /// </summary>
    int sdefaulty = 292; int sdefaultx = 80;
    int sweathery = 382; int sweatherx = 80;
    int sthemey = 472; int sthemex = 80;

    /// <summary>
    /// textdb is 5 rows by 7 columns and weather2 is 10 rows by 4 columns; all cells start null.
    /// </summary>
    private string[,] textdb = new string[5,7];

    #endregion

    #region PIM System State

    /// <summary>
    /// outlook and the four PropertyDescriptor fields start null and must be assigned before use.
    /// </summary>
    private OutlookSession outlook;
    private PropertyDescriptor task;
    private PropertyDescriptor calendar;
    private PropertyDescriptor phone;
    private PropertyDescriptor email;
    
    /// <summary>
    /// Each SystemState watches one system property: time, the two unread-mail counts, active
    /// tasks, date, connection count and battery strength. It reports changes only once a handler
    /// is attached to its Changed event.
    /// </summary>
    Microsoft.WindowsMobile.Status.SystemState Timechange = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.Time);
    Microsoft.WindowsMobile.Status.SystemState mailchange1 = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.MessagingTotalEmailUnread);
    Microsoft.WindowsMobile.Status.SystemState mailchange2 = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.MessagingOtherEmailUnread);
    Microsoft.WindowsMobile.Status.SystemState taskchange = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.TasksActive);
    Microsoft.WindowsMobile.Status.SystemState datechange = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.Date);
    Microsoft.WindowsMobile.Status.SystemState connectchange = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.ConnectionsCount);
    Microsoft.WindowsMobile.Status.SystemState batterychange = new Microsoft.WindowsMobile.Status.SystemState(Microsoft.WindowsMobile.Status.SystemProperty.PowerBatteryStrength);
    
    
    
    /// <summary>
    /// Type handles for the Pocket Outlook Task, Appointment and EmailMessage classes.
    /// </summary>
    private Type tasktype = typeof(Microsoft.WindowsMobile.PocketOutlook.Task);
    private Type caltype = typeof(Microsoft.WindowsMobile.PocketOutlook.Appointment);
    private Type mailtype = typeof(Microsoft.WindowsMobile.PocketOutlook.EmailMessage);

    #endregion

    #region Animation Variables

    /// <summary>
    /// These use integer division: on a 480x640 screen divwidth and divheight are both 160, and on
    /// 240x320 both are 80.
    /// </summary>
    private int screenwidth = Screen.PrimaryScreen.Bounds.Width;
    private int screenheight = Screen.PrimaryScreen.Bounds.Height;
    private int divwidth = Screen.PrimaryScreen.Bounds.Width / 3;
    private int divheight = Screen.PrimaryScreen.Bounds.Height / 4;

    
    private int megspeed = 5;

    #endregion

    #region Sound Schemes

    private string sdefault_change = "";
    private Sound sclick;
    private Sound sslide;
    private Sound sopen;
    private Sound serror;


    #endregion

    #region Weather
    private string weatheraddr = "";
    private bool gotweather;

    private string[,] weather2 = new string[10, 4];

    #endregion

    #region Store Settings

    private bool sdefault;

    #endregion




    #region Form Movement

    private int mdownloc;
    private int muploc;
    private int mdownlocy;
    private int muplocy;
    private double scroll;
    
    #endregion

    #region Threading Variables

    private bool schangeprog;

    private int progressval;
    private int progress2val;
    
    #endregion

    #region Virtual Keyboard

    private int curkeyx;
    private int curkeyy;
    private bool kbdraw;
    private bool is_keyboard;
    private bool is_kb__;
    private bool is_kb09;

    //Keyboard display
    private int kbleftx;
    /// <summary>
    /// kbleftx, kbexity and kbazx have no initializer and start at 0, unlike kblefty, kbexitx and
    /// kbazy, which are set above.
    /// </summary>
    private int kbexity;

    private int kbazx;

    #endregion

    #region Screen Lock

    private int starttime;
    
    #endregion

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Fills the passed structure with battery and AC power status; passing true for fUpdate asks
    /// for current values rather than cached ones. A zero return means the call failed.
    /// </summary>
    [DllImport("coredll")]
    private static extern uint GetSystemPowerStatusEx(

            SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

    /// <summary>
    /// Starts a program from an image name and command line. On Windows CE most of the security,
    /// environment and directory arguments are unsupported and must be null or zero. A nonzero
    /// return means success, and oProc receives the new process and thread information.
    /// </summary>
    [DllImport("coredll.Dll")]
    private static extern int CreateProcess(string strImageName, string strCmdLine, IntPtr pProcessAttributes,
        /* SECURITY_ATTRIBUTES */  IntPtr pThreadAttributes, /* SECURITY_ATTRIBUTES */ int bInheritsHandle, int dwCreationFlags, IntPtr pEnvironment
        /* ENVIRONMENT_BLOCK */, IntPtr pCurrentDir,/* LPWSTR*/ byte[] bArray, ProcessInfo oProc /* PROCESS_INFORMATION */);



    /// <summary>
    /// current is public and can be changed from outside the form. Like the index and position
    /// fields after it, it starts at 0.
    /// </summary>
    public int current;

    private int calindex;
    private int pupindex;
    private int taskindex;

    //starting pos
    private int caldown;
    private int pupdown;
    private int taskdown;

    private int calup;

    private int homex;
    private int homey;

    private int orgx;
    private int orgy;

    private int enterx;
    private int entery;

    private int progsx;
    private int progsy;

    private int shortx;
    private int shorty;

    private int commx;
    private int commy;

    private int optx;
    private int opty;

    private int setx;
    private int sety;

    private int wascurrent;
    private int volumewas;
    #endregion

    /// <summary>
    /// The slide and flip flags start false, and noflipy starts at 0.
    /// </summary>
    private bool progslidedown;
    private bool progslideup;

    private bool flipjustended;
    private bool noflip;

    private bool noflipdown;
    private int noflipy;

    private int filelp;
    #region MainForm Constructor

    /// <summary>
    /// All field initializers above, including the screen-size and date reads, run before this
    /// constructor body, so they are already set when InitializeComponent is called.
    /// </summary>
    public MainForm()
    {
        // Required for Windows Form Designer support
        InitializeComponent ();
    }
    #endregion
    }
}

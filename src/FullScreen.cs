using System;
using System.Windows.Forms;

namespace FlipSlide
{
    /// <summary>
    /// Takes a form to full screen: borderless and covering the primary screen from 0,0, since
    /// taps are read in screen coordinates. StopFullScreen gives the border back.
    /// </summary>
    public class FullScreen
    {
        public static void StartFullScreen(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Normal;
            form.Bounds = Screen.PrimaryScreen.Bounds;
        }

        public static void StopFullScreen(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.Sizable;
        }
    }
}

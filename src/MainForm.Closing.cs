/*
 * Shuts the main form down by undoing its device state and releasing the objects it holds. The
 * exit button only calls Close(), which makes Windows Forms raise the form's Closing event. If
 * MainForm_Closing is attached to that event, it first calls VolumeReset and ends full screen for
 * this form. It then disposes the outlook field and every image field that is set. Because
 * e.Cancel is never touched, the close always goes ahead after this cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsMobile;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Drawing.Imaging;

namespace FlipSlide
{
    public partial class MainForm
    {
        /// <summary>
        /// Runs the restoring calls before any disposal, so they happen while every field is still
        /// intact. Leaving e.Cancel false lets the form finish closing.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            VolumeReset();
            // Passes this form to FullScreen.StopFullScreen, so the form that entered full screen
            // is the one taken out of it.
            FullScreen.StopFullScreen(this);

            // Disposes the outlook field only when it is set. Calling Dispose through a null
            // reference would throw a NullReferenceException and stop the rest of this cleanup.
            if (outlook != null)
                outlook.Dispose();

            // Each image gets the same null check, so a field that was never assigned is skipped.
            // One unset image therefore cannot end the handler before the images after it are
            // released.
            if (HeaderImg != null)
                HeaderImg.Dispose();
            if (Img_new != null)
                Img_new.Dispose();
            if (Img_volume != null)
                Img_volume.Dispose();
            if (Img_volume2 != null)
                Img_volume2.Dispose();
            if (Img_progress != null)
                Img_progress.Dispose();
            if (Img_pup != null)
                Img_pup.Dispose();
            if (Img_meg1 != null)
                Img_meg1.Dispose();
            if (Img_meg2 != null)
                Img_meg2.Dispose();
            if (Img_meg3 != null)
                Img_meg3.Dispose();
            if (Img_meg4 != null)
                Img_meg4.Dispose();
            if (Img_meg5 != null)
                Img_meg5.Dispose();
            if (Img_cal != null)
                Img_cal.Dispose();
            if (Img_up != null)
                Img_up.Dispose();
            if (Img_down != null)
                Img_down.Dispose();
            if (Img_email != null)
                Img_email.Dispose();
            if (Img_Organize != null)
                Img_Organize.Dispose();
            if (Img_Home != null)
                Img_Home.Dispose();
            if (Img_Entertainment != null)
                Img_Entertainment.Dispose();
            if (Img_Settings != null)
                Img_Settings.Dispose();
            if (Img_Programs != null)
                Img_Programs.Dispose();
            if (Img_Communication != null)
                Img_Communication.Dispose();
            if (Img_exit != null)
                Img_exit.Dispose();
            if (Img_phone != null)
                Img_phone.Dispose();
            if (Img_tasks != null)
                Img_tasks.Dispose();
            if (Img_orgcontact != null)
                Img_orgcontact.Dispose();
            if (Img_orgnotes != null)
                Img_orgnotes.Dispose();
            if (Img_orgtask != null)
                Img_orgtask.Dispose();
            if (Img_orgcal != null)
                Img_orgcal.Dispose();
            if (Img_emusic != null)
                Img_emusic.Dispose();
            if (Img_epictures != null)
                Img_epictures.Dispose();
            if (Img_evideos != null)
                Img_evideos.Dispose();
            if (Img_egames != null)
                Img_egames.Dispose();
            if (Img_cbluetooth != null)
                Img_cbluetooth.Dispose();
            if (Img_cinternet != null)
                Img_cinternet.Dispose();
            if (Img_cmail != null)
                Img_cmail.Dispose();
            if (Img_csync != null)
                Img_csync.Dispose();
            if (Img_cwifi != null)
                Img_cwifi.Dispose();
            if (Img_egames != null)
                Img_egames.Dispose();
            if (Img_sdefault != null)
                Img_sdefault.Dispose();
            if (Img_stheme != null)
                Img_stheme.Dispose();
            if (Img_sweather != null)
                Img_sweather.Dispose();
        }

        /// <summary>
        /// Close() raises Closing, so the exit button reaches the same cleanup as any other way of
        /// closing the form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

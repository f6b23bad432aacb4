/*
 * Handles a stylus press on the form: it records where the press landed, toggles a drag state
 * while current is 3, and then tests the press against a long, fixed sequence of on-screen
 * controls. Each test is a separate if statement, so a press that matches more than one control
 * runs every matching handler in turn. A matching handler sets its flag, usually loads the theme's
 * pressed image into a field, redraws, and plays the click sound between VolumeCurrent and
 * VolumeReset. Page-level controls are redrawn through a screen-sized offscreen bitmap, while
 * single buttons are drawn straight onto the form. The volume row instead sets three sounds'
 * volumes and progressval.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using Microsoft.WindowsMobile.Status;

namespace FlipSlide
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every hit test below is a parameterless method, so the press position can reach them
		/// only through fields such as mdownloc and mdownlocy or through the mouse position itself.
		/// The position is read from Control.MousePosition, which is in screen coordinates, not
		/// from the event arguments.
		/// </summary>
		private void MainForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The whole body sits in one try. An exception from any step, such as a theme image
			// file that new Bitmap cannot open, stops every later check for this press.
			try
			{
				// The press start point is kept in fields, so other handlers on the form can
				// compare later positions against it.
				mdownloc = Control.MousePosition.X;
				mdownlocy = Control.MousePosition.Y;
				// A press toggles noflipdown only while current equals 3. This block runs before
				// any hit test, so the guarded buttons further down see the toggled values, not
				// the ones from before the press.
				if (current == 3)
				{
					// A press that arrives while noflipdown is already true takes this branch. It
					// clears both slide flags, records the press height in noflipy and sets
					// flipjustended. Within this file flipjustended is only ever set to true, and
					// every button guarded by !flipjustended ignores the rest of this press.
					if (noflipdown)
					{
						try
						{
							this.progslideup = false;
							this.progslidedown = false;
							this.noflipdown = false;
							this.noflipy = Control.MousePosition.Y;
							this.flipjustended = true;
							// The flag updates come before this call, so they still hold if it
							// throws; the inner catch then lets the hit tests below continue.
							this.progtimer.Dispose();
						}
						catch
						{
							Exception exp = new Exception();
						}
					}
					else
					{
						try
						{
							// Otherwise the press starts a new drag: noflipdown becomes true and
							// noflipy records the starting height. flipjustended is left
							// unchanged, so the guarded buttons below fire on this press only if
							// it was already false.
							this.noflipdown = true;
							this.noflipy = Control.MousePosition.Y;
						}
						catch
						{
							Exception exp = new Exception();
						}
					}
				}
				// Each keyboard region follows the same pattern. The code creates a screen-sized
				// bitmap, a Graphics on that bitmap and a Graphics on the form. draw_current5
				// renders the page into the bitmap, and DrawTransparentImage copies the result
				// onto the form together with Color.HotPink.
				if (this.kbkey_pressed())
				{
					Bitmap bitmap;
					Graphics graphic;
					Graphics graphics;
					bitmap = new Bitmap(this.screenwidth, this.screenheight);
					graphic = Graphics.FromImage(bitmap);
					graphics = this.CreateGraphics();
					this.is_kbkey = true;
					// The key under the press is found by integer division into 96 by 80 pixel
					// cells, with no screensize scaling. For example, a press at (250, 170) gives
					// curkeyx 2 and curkeyy 2.
					this.curkeyx = Control.MousePosition.X / 96;
					this.curkeyy = Control.MousePosition.Y / 80;
					this.draw_current5(0, 0, graphic);
					this.DrawTransparentImage(bitmap, 0, 0, graphics, Color.HotPink);
					// The Graphics that draws on the bitmap is disposed before the bitmap it draws
					// into, and the form Graphics last. The same order is repeated in every copy
					// of this pattern below.
					graphic.Dispose();
					bitmap.Dispose();
					graphics.Dispose();
					// Every handler plays the click between VolumeCurrent and VolumeReset; keep
					// these three calls together and in this order.
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The letters, digits and symbols tabs each set their own flag and move both
				// keyboard edges. None of them reads curkeyx or curkeyy.
				if (this.kbaz_pressed())
				{
					Bitmap bitmap1;
					Graphics graphic1;
					Graphics graphics1;
					bitmap1 = new Bitmap(this.screenwidth, this.screenheight);
					graphic1 = Graphics.FromImage(bitmap1);
					graphics1 = this.CreateGraphics();
					this.is_kbaz = true;
					// The letters panel starts at x 0. kbrightx sits half of kbwidth2 to its
					// right, and the digits and symbols panels below shift both edges by the same
					// half width.
					this.kbleftx = 0;
					this.kbrightx = this.kbleftx + this.kbwidth2 / 2;
					this.draw_current5(0, 0, graphic1);
					this.DrawTransparentImage(bitmap1, 0, 0, graphics1, Color.HotPink);
					graphic1.Dispose();
					bitmap1.Dispose();
					graphics1.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.kb09_pressed())
				{
					Bitmap bitmap2;
					Graphics graphic2;
					Graphics graphics2;
					bitmap2 = new Bitmap(this.screenwidth, this.screenheight);
					graphic2 = Graphics.FromImage(bitmap2);
					graphics2 = this.CreateGraphics();
					this.is_kb09 = true;
					// The digits panel starts 160 pixels in at full scale, divided by screensize
					// and truncated to an int. With screensize 2 that gives 80, and kbrightx is
					// then 80 plus half of kbwidth2.
					this.kbleftx = (int)(160.0 / this.screensize);
					this.kbrightx = this.kbleftx + this.kbwidth2 / 2;
					this.draw_current5(0, 0, graphic2);
					this.DrawTransparentImage(bitmap2, 0, 0, graphics2, Color.HotPink);
					graphic2.Dispose();
					bitmap2.Dispose();
					graphics2.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.kb___pressed())
				{
					Bitmap bitmap3;
					Graphics graphic3;
					Graphics graphics3;
					bitmap3 = new Bitmap(this.screenwidth, this.screenheight);
					graphic3 = Graphics.FromImage(bitmap3);
					graphics3 = this.CreateGraphics();
					this.is_kb__ = true;
					// The symbols panel starts at 320 divided by screensize, twice the digits
					// offset. For instance, it starts at 160 when screensize is 2.
					this.kbleftx = (int)(320.0 / this.screensize);
					this.kbrightx = this.kbleftx + this.kbwidth2 / 2;
					this.draw_current5(0, 0, graphic3);
					this.DrawTransparentImage(bitmap3, 0, 0, graphics3, Color.HotPink);
					graphic3.Dispose();
					bitmap3.Dispose();
					graphics3.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// Like page up, page down and the five infob buttons, this button requires
				// noflipdown true and flipjustended false after the toggle above. When current is
				// 3, a press that ends a drag sets flipjustended and is ignored here, while a
				// press that starts one can fire.
				if (this.kbexit_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap4;
					Graphics graphic4;
					Graphics graphics4;
					bitmap4 = new Bitmap(this.screenwidth, this.screenheight);
					graphic4 = Graphics.FromImage(bitmap4);
					graphics4 = this.CreateGraphics();
					// Img_kbok and is_kbok are set before draw_current5 runs. The draw call
					// receives no image or flag, so it can see the pressed state only through
					// these fields.
					this.Img_kbok = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_keyboardx2.gif"));
					this.is_kbok = true;
					this.draw_current5(0, 0, graphic4);
					this.DrawTransparentImage(bitmap4, 0, 0, graphics4, Color.HotPink);
					graphic4.Dispose();
					bitmap4.Dispose();
					graphics4.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.kbleft_pressed())
				{
					Bitmap bitmap5;
					Graphics graphic5;
					Graphics graphics5;
					bitmap5 = new Bitmap(this.screenwidth, this.screenheight);
					graphic5 = Graphics.FromImage(bitmap5);
					graphics5 = this.CreateGraphics();
					// The left and right arrows use the same field-then-draw order. The pressed
					// image path is built from flthemepath, fltheme and the FIXPIC result, and the
					// image is loaded before the redraw.
					this.Img_kbleft = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_keyboardl2.gif"));
					this.is_kbleft = true;
					this.draw_current5(0, 0, graphic5);
					this.DrawTransparentImage(bitmap5, 0, 0, graphics5, Color.HotPink);
					graphic5.Dispose();
					bitmap5.Dispose();
					graphics5.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.kbright_pressed())
				{
					Bitmap bitmap6;
					Graphics graphic6;
					Graphics graphics6;
					bitmap6 = new Bitmap(this.screenwidth, this.screenheight);
					graphic6 = Graphics.FromImage(bitmap6);
					graphics6 = this.CreateGraphics();
					this.Img_kbright = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_keyboardr2.gif"));
					this.is_kbright = true;
					this.draw_current5(0, 0, graphic6);
					this.DrawTransparentImage(bitmap6, 0, 0, graphics6, Color.HotPink);
					graphic6.Dispose();
					bitmap6.Dispose();
					graphics6.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The three date buttons redraw through draw_current0 instead of draw_current5 but
				// otherwise follow the same offscreen pattern.
				if (this.datel_pressed())
				{
					Bitmap bitmap7;
					Graphics graphic7;
					Graphics graphics7;
					bitmap7 = new Bitmap(this.screenwidth, this.screenheight);
					graphic7 = Graphics.FromImage(bitmap7);
					graphics7 = this.CreateGraphics();
					// datel, dater and datec all load into the single Img_date field, each with
					// its own image. Only is_datel, is_dater and is_datec tell them apart.
					this.Img_date = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_datel2.gif"));
					this.is_datel = true;
					this.draw_current0(0, 0, graphic7);
					this.DrawTransparentImage(bitmap7, 0, 0, graphics7, Color.HotPink);
					graphic7.Dispose();
					bitmap7.Dispose();
					graphics7.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.dater_pressed())
				{
					Bitmap bitmap8;
					Graphics graphic8;
					Graphics graphics8;
					bitmap8 = new Bitmap(this.screenwidth, this.screenheight);
					graphic8 = Graphics.FromImage(bitmap8);
					graphics8 = this.CreateGraphics();
					this.Img_date = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_dater2.gif"));
					this.is_dater = true;
					this.draw_current0(0, 0, graphic8);
					this.DrawTransparentImage(bitmap8, 0, 0, graphics8, Color.HotPink);
					graphic8.Dispose();
					bitmap8.Dispose();
					graphics8.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.datec_pressed())
				{
					Bitmap bitmap9;
					Graphics graphic9;
					Graphics graphics9;
					bitmap9 = new Bitmap(this.screenwidth, this.screenheight);
					graphic9 = Graphics.FromImage(bitmap9);
					graphics9 = this.CreateGraphics();
					this.Img_date = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_datec2.gif"));
					this.is_datec = true;
					this.draw_current0(0, 0, graphic9);
					this.DrawTransparentImage(bitmap9, 0, 0, graphics9, Color.HotPink);
					graphic9.Dispose();
					bitmap9.Dispose();
					graphics9.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The six volume steps set sclick, sslide and serror to the same level and store
				// that level in progressval. Step n uses n times 20, so progress3 gives 60 and
				// progress5 gives 100.
				if (this.progress0_pressed())
				{
					Bitmap bitmap10;
					Graphics graphic10;
					Graphics graphics10;
					bitmap10 = new Bitmap(this.screenwidth, this.screenheight);
					graphic10 = Graphics.FromImage(bitmap10);
					graphics10 = this.CreateGraphics();
					// The volume row sets no flag or pressed image. Only progressval and the three
					// volumes change before the redraw.
					this.sclick.SetVolume(0U);
					this.sslide.SetVolume(0U);
					this.serror.SetVolume(0U);
					this.progressval = 0;
					this.draw_current5(0, 0, graphic10);
					this.DrawTransparentImage(bitmap10, 0, 0, graphics10, Color.HotPink);
					graphic10.Dispose();
					bitmap10.Dispose();
					graphics10.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.progress1_pressed())
				{
					Bitmap bitmap11;
					Graphics graphic11;
					Graphics graphics11;
					bitmap11 = new Bitmap(this.screenwidth, this.screenheight);
					graphic11 = Graphics.FromImage(bitmap11);
					graphics11 = this.CreateGraphics();
					this.sclick.SetVolume(20U);
					this.sslide.SetVolume(20U);
					this.serror.SetVolume(20U);
					this.progressval = 20;
					this.draw_current5(0, 0, graphic11);
					this.DrawTransparentImage(bitmap11, 0, 0, graphics11, Color.HotPink);
					graphic11.Dispose();
					bitmap11.Dispose();
					graphics11.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.progress2_pressed())
				{
					Bitmap bitmap12;
					Graphics graphic12;
					Graphics graphics12;
					bitmap12 = new Bitmap(this.screenwidth, this.screenheight);
					graphic12 = Graphics.FromImage(bitmap12);
					graphics12 = this.CreateGraphics();
					this.sclick.SetVolume(40U);
					this.sslide.SetVolume(40U);
					this.serror.SetVolume(40U);
					this.progressval = 40;
					this.draw_current5(0, 0, graphic12);
					this.DrawTransparentImage(bitmap12, 0, 0, graphics12, Color.HotPink);
					graphic12.Dispose();
					bitmap12.Dispose();
					graphics12.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.progress3_pressed())
				{
					Bitmap bitmap13;
					Graphics graphic13;
					Graphics graphics13;
					bitmap13 = new Bitmap(this.screenwidth, this.screenheight);
					graphic13 = Graphics.FromImage(bitmap13);
					graphics13 = this.CreateGraphics();
					this.sclick.SetVolume(60U);
					this.sslide.SetVolume(60U);
					this.serror.SetVolume(60U);
					this.progressval = 60;
					this.draw_current5(0, 0, graphic13);
					this.DrawTransparentImage(bitmap13, 0, 0, graphics13, Color.HotPink);
					graphic13.Dispose();
					bitmap13.Dispose();
					graphics13.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.progress4_pressed())
				{
					Bitmap bitmap14;
					Graphics graphic14;
					Graphics graphics14;
					bitmap14 = new Bitmap(this.screenwidth, this.screenheight);
					graphic14 = Graphics.FromImage(bitmap14);
					graphics14 = this.CreateGraphics();
					this.sclick.SetVolume(80U);
					this.sslide.SetVolume(80U);
					this.serror.SetVolume(80U);
					this.progressval = 80;
					this.draw_current5(0, 0, graphic14);
					// Steps 80 and 100 also call drawprogress at progressx and progressy on the
					// bitmap after draw_current5; steps 0 through 60 do not.
					this.drawprogress(this.progressx, this.progressy, graphic14);
					this.DrawTransparentImage(bitmap14, 0, 0, graphics14, Color.HotPink);
					graphic14.Dispose();
					bitmap14.Dispose();
					graphics14.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.progress5_pressed())
				{
					Bitmap bitmap15;
					Graphics graphic15;
					Graphics graphics15;
					bitmap15 = new Bitmap(this.screenwidth, this.screenheight);
					graphic15 = Graphics.FromImage(bitmap15);
					graphics15 = this.CreateGraphics();
					this.sclick.SetVolume(100U);
					this.sslide.SetVolume(100U);
					this.serror.SetVolume(100U);
					this.progressval = 100;
					this.draw_current5(0, 0, graphic15);
					this.drawprogress(this.progressx, this.progressy, graphic15);
					this.DrawTransparentImage(bitmap15, 0, 0, graphics15, Color.HotPink);
					graphic15.Dispose();
					bitmap15.Dispose();
					graphics15.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// Page up and page down redraw through draw_current3 and share the noflipdown and
				// flipjustended guard with the keyboard exit button.
				if (this.pup_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap16;
					Graphics graphic16;
					Graphics graphics16;
					bitmap16 = new Bitmap(this.screenwidth, this.screenheight);
					graphic16 = Graphics.FromImage(bitmap16);
					graphics16 = this.CreateGraphics();
					this.Img_pup = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_pup2.gif"));
					this.ispup = true;
					this.draw_current3(0, 0, graphic16);
					this.DrawTransparentImage(bitmap16, 0, 0, graphics16, Color.HotPink);
					graphic16.Dispose();
					bitmap16.Dispose();
					graphics16.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.pdown_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap17;
					Graphics graphic17;
					Graphics graphics17;
					bitmap17 = new Bitmap(this.screenwidth, this.screenheight);
					graphic17 = Graphics.FromImage(bitmap17);
					graphics17 = this.CreateGraphics();
					// Page down loads its own image into Img_pup, the same field page up uses, and
					// sets ispdown rather than ispup.
					this.Img_pup = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_pdown2.gif"));
					this.ispdown = true;
					this.draw_current3(0, 0, graphic17);
					this.DrawTransparentImage(bitmap17, 0, 0, graphics17, Color.HotPink);
					graphic17.Dispose();
					bitmap17.Dispose();
					graphics17.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// Each of the five infob buttons loads the same pda_megb2 image into its own
				// field, Img_megb1 to Img_megb5. Each then sets its own flag before draw_current3
				// runs.
				if (this.infob1_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap18;
					Graphics graphic18;
					Graphics graphics18;
					bitmap18 = new Bitmap(this.screenwidth, this.screenheight);
					graphic18 = Graphics.FromImage(bitmap18);
					graphics18 = this.CreateGraphics();
					this.Img_megb1 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_megb2.gif"));
					this.is_infob1 = true;
					this.draw_current3(0, 0, graphic18);
					this.DrawTransparentImage(bitmap18, 0, 0, graphics18, Color.HotPink);
					graphic18.Dispose();
					bitmap18.Dispose();
					graphics18.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.infob2_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap19;
					Graphics graphic19;
					Graphics graphics19;
					bitmap19 = new Bitmap(this.screenwidth, this.screenheight);
					graphic19 = Graphics.FromImage(bitmap19);
					graphics19 = this.CreateGraphics();
					this.Img_megb2 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_megb2.gif"));
					this.is_infob2 = true;
					this.draw_current3(0, 0, graphic19);
					this.DrawTransparentImage(bitmap19, 0, 0, graphics19, Color.HotPink);
					graphic19.Dispose();
					bitmap19.Dispose();
					graphics19.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.infob3_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap20;
					Graphics graphic20;
					Graphics graphics20;
					bitmap20 = new Bitmap(this.screenwidth, this.screenheight);
					graphic20 = Graphics.FromImage(bitmap20);
					graphics20 = this.CreateGraphics();
					this.Img_megb3 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_megb2.gif"));
					this.is_infob3 = true;
					this.draw_current3(0, 0, graphic20);
					this.DrawTransparentImage(bitmap20, 0, 0, graphics20, Color.HotPink);
					graphic20.Dispose();
					bitmap20.Dispose();
					graphics20.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.infob4_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap21;
					Graphics graphic21;
					Graphics graphics21;
					bitmap21 = new Bitmap(this.screenwidth, this.screenheight);
					graphic21 = Graphics.FromImage(bitmap21);
					graphics21 = this.CreateGraphics();
					this.Img_megb4 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_megb2.gif"));
					this.is_infob4 = true;
					this.draw_current3(0, 0, graphic21);
					this.DrawTransparentImage(bitmap21, 0, 0, graphics21, Color.HotPink);
					graphic21.Dispose();
					bitmap21.Dispose();
					graphics21.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.infob5_pressed() && !flipjustended && noflipdown)
				{
					Bitmap bitmap22;
					Graphics graphic22;
					Graphics graphics22;
					bitmap22 = new Bitmap(this.screenwidth, this.screenheight);
					graphic22 = Graphics.FromImage(bitmap22);
					graphics22 = this.CreateGraphics();
					this.Img_megb5 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_megb2.gif"));
					this.is_infob5 = true;
					this.draw_current3(0, 0, graphic22);
					this.DrawTransparentImage(bitmap22, 0, 0, graphics22, Color.HotPink);
					graphic22.Dispose();
					bitmap22.Dispose();
					graphics22.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The info1 to info5 buttons have no guard and redraw with draw_current0. Each
				// loads the pda_meg2 image into its own Img_meg field.
				if (this.info1_pressed())
				{
					Bitmap bitmap23;
					Graphics graphic23;
					Graphics graphics23;
					bitmap23 = new Bitmap(this.screenwidth, this.screenheight);
					graphic23 = Graphics.FromImage(bitmap23);
					graphics23 = this.CreateGraphics();
					this.Img_meg1 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_meg2.gif"));
					this.is_info1 = true;
					this.draw_current0(0, 0, graphic23);
					this.DrawTransparentImage(bitmap23, 0, 0, graphics23, Color.HotPink);
					graphic23.Dispose();
					bitmap23.Dispose();
					graphics23.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.info2_pressed())
				{
					Bitmap bitmap24;
					Graphics graphic24;
					Graphics graphics24;
					bitmap24 = new Bitmap(this.screenwidth, this.screenheight);
					graphic24 = Graphics.FromImage(bitmap24);
					graphics24 = this.CreateGraphics();
					this.Img_meg2 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_meg2.gif"));
					this.is_info2 = true;
					this.draw_current0(0, 0, graphic24);
					this.DrawTransparentImage(bitmap24, 0, 0, graphics24, Color.HotPink);
					graphic24.Dispose();
					bitmap24.Dispose();
					graphics24.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.info3_pressed())
				{
					Bitmap bitmap25;
					Graphics graphic25;
					Graphics graphics25;
					bitmap25 = new Bitmap(this.screenwidth, this.screenheight);
					graphic25 = Graphics.FromImage(bitmap25);
					graphics25 = this.CreateGraphics();
					this.Img_meg3 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_meg2.gif"));
					this.is_info3 = true;
					this.draw_current0(0, 0, graphic25);
					this.DrawTransparentImage(bitmap25, 0, 0, graphics25, Color.HotPink);
					graphic25.Dispose();
					bitmap25.Dispose();
					graphics25.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.info4_pressed())
				{
					Bitmap bitmap26;
					Graphics graphic26;
					Graphics graphics26;
					bitmap26 = new Bitmap(this.screenwidth, this.screenheight);
					graphic26 = Graphics.FromImage(bitmap26);
					graphics26 = this.CreateGraphics();
					this.Img_meg4 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_meg2.gif"));
					this.is_info4 = true;
					this.draw_current0(0, 0, graphic26);
					this.DrawTransparentImage(bitmap26, 0, 0, graphics26, Color.HotPink);
					graphic26.Dispose();
					bitmap26.Dispose();
					graphics26.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.info5_pressed())
				{
					Bitmap bitmap27;
					Graphics graphic27;
					Graphics graphics27;
					bitmap27 = new Bitmap(this.screenwidth, this.screenheight);
					graphic27 = Graphics.FromImage(bitmap27);
					graphics27 = this.CreateGraphics();
					this.Img_meg5 = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_meg2.gif"));
					this.is_info5 = true;
					this.draw_current0(0, 0, graphic27);
					this.DrawTransparentImage(bitmap27, 0, 0, graphics27, Color.HotPink);
					graphic27.Dispose();
					bitmap27.Dispose();
					graphics27.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// From here on, each control is drawn straight onto a form Graphics at the
				// position its draw method receives, with no offscreen bitmap.
				if (this.up_pressed())
				{
					Graphics graphic28;
					graphic28 = this.CreateGraphics();
					this.Img_up = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_up2.gif"));
					this.isup = true;
					// The up arrow offsets are scaled like the down arrow's below: it sits 58 px
					// from the right and 240 px from the bottom, divided by screensize.
					this.drawup(this.screenwidth - 58.0 / this.screensize, this.screenheight - 240.0 / this.screensize, graphic28);
					graphic28.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.down_pressed())
				{
					Graphics graphic29;
					graphic29 = this.CreateGraphics();
					this.Img_down = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_down2.gif"));
					this.isdown = true;
					// For example, with a screen width of 240, a height of 320 and screensize 2,
					// the down arrow is drawn at 211 and 260. That is 60 pixels below the up arrow
					// at that scale.
					this.drawdown(this.screenwidth - 58.0 / this.screensize, this.screenheight - 120.0 / this.screensize, graphic29);
					graphic29.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The connection buttons and sdefault draw at coordinates held in their own
				// fields, such as bluetoothcx and bluetoothcy. These fields need to be set before
				// a press arrives.
				if (this.cbluetooth_pressed())
				{
					Graphics graphic30;
					graphic30 = this.CreateGraphics();
					this.Img_cbluetooth = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_cbluetooth2.gif"));
					this.iscbluetooth = true;
					this.drawbluetoothc(this.bluetoothcx, this.bluetoothcy, graphic30);
					graphic30.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.cinternet_pressed())
				{
					Graphics graphic31;
					graphic31 = this.CreateGraphics();
					this.Img_cinternet = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_cinternet2.gif"));
					this.iscinternet = true;
					this.drawinternetc(this.intercx, this.intercy, graphic31);
					graphic31.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// sdefault is tested before exit. A press matching both therefore sets is_sdefault
				// first, and the exit check below then fails for the same press.
				if (this.sdefault_pressed())
				{
					Graphics graphic32;
					graphic32 = this.CreateGraphics();
					this.Img_sdefault = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_sdefault2.gif"));
					this.is_sdefault = true;
					this.drawsdefault(this.sdefaultx, this.sdefaulty, graphic32);
					graphic32.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.cmail_pressed())
				{
					Graphics graphic33;
					graphic33 = this.CreateGraphics();
					this.Img_cmail = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_cmail2.gif"));
					this.iscmail = true;
					this.drawemailc(this.emailcx, this.emailcy, graphic33);
					graphic33.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.csync_pressed())
				{
					Graphics graphic34;
					graphic34 = this.CreateGraphics();
					this.Img_csync = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_csync2.gif"));
					this.iscsync = true;
					this.drawsyncc(this.synccx, this.synccy, graphic34);
					graphic34.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.cwifi_pressed())
				{
					Graphics graphic35;
					graphic35 = this.CreateGraphics();
					this.Img_cwifi = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_cwifi2.gif"));
					this.iscwifi = true;
					this.drawwific(this.wificx, this.wificy, graphic35);
					graphic35.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// The four organizer buttons use the same direct-draw pattern at calx and caly,
				// contx and conty, notex and notey, and taskx and tasky.
				if (this.orgcal_pressed())
				{
					Graphics graphic36;
					graphic36 = this.CreateGraphics();
					this.Img_orgcal = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_orgcal2.gif"));
					this.isorgcal = true;
					this.drawcalendar(this.calx, this.caly, graphic36);
					graphic36.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.orgcontact_pressed())
				{
					Graphics graphic37;
					graphic37 = this.CreateGraphics();
					this.Img_orgcontact = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_orgcontact2.gif"));
					this.isorgcontact = true;
					this.drawcontacts(this.contx, this.conty, graphic37);
					graphic37.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.orgnotes_pressed())
				{
					Graphics graphic38;
					graphic38 = this.CreateGraphics();
					this.Img_orgnotes = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_orgnotes2.gif"));
					this.isorgnotes = true;
					this.drawnotes(this.notex, this.notey, graphic38);
					graphic38.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.orgtasks_pressed())
				{
					Graphics graphic39;
					graphic39 = this.CreateGraphics();
					this.Img_orgtask = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_orgtask2.gif"));
					this.isorgtask = true;
					this.drawtask(this.taskx, this.tasky, graphic39);
					graphic39.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// exit needs flipjustended false and is_sdefault false. This code only ever sets
				// is_sdefault to true, so once set here it keeps blocking exit until something
				// else clears it.
				if (this.exit_pressed() && !flipjustended && !is_sdefault)
				{
					Graphics graphic40;
					graphic40 = this.CreateGraphics();
					this.Img_exit = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_exit2.gif"));
					this.isexit = true;
					this.drawexit(this.exitx, this.exity, graphic40);
					graphic40.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// email, phone, tasks and cal use the same direct-draw pattern; cal draws at mcalx
				// and mcaly, not at the organizer calendar's calx and caly.
				if (this.email_pressed())
				{
					Graphics graphic41;
					graphic41 = this.CreateGraphics();
					this.Img_email = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_email2.gif"));
					this.isemail = true;
					this.drawemail(this.emailx, this.emaily, graphic41);
					graphic41.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.phone_pressed())
				{
					Graphics graphic42;
					graphic42 = this.CreateGraphics();
					this.Img_phone = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_phone2.gif"));
					this.isphone = true;
					this.drawphone(this.phonex, this.phoney, graphic42);
					graphic42.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.tasks_pressed())
				{
					Graphics graphic43;
					graphic43 = this.CreateGraphics();
					this.Img_tasks = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_tasks2.gif"));
					this.istasks = true;
					this.drawtasks(this.tasksx, this.tasksy, graphic43);
					graphic43.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.cal_pressed())
				{
					Graphics graphic44;
					graphic44 = this.CreateGraphics();
					this.Img_cal = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_cal2.gif"));
					this.iscal = true;
					this.drawcal(this.mcalx, this.mcaly, graphic44);
					graphic44.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				// Music, pictures, videos and games close the sequence in the same way. A press on
				// them is handled only after every earlier hit test has run without throwing.
				if (this.emusic_pressed())
				{
					Graphics graphic45;
					graphic45 = this.CreateGraphics();
					this.Img_emusic = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_emusic2.gif"));
					this.isemusic = true;
					this.drawmusic(this.musicx, this.musicy, graphic45);
					graphic45.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.epictures_pressed())
				{
					Graphics graphic46;
					graphic46 = this.CreateGraphics();
					this.Img_epictures = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_epictures2.gif"));
					this.isepictures = true;
					this.drawpics(this.picsx, this.picsy, graphic46);
					graphic46.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.evideos_pressed())
				{
					Graphics graphic47;
					graphic47 = this.CreateGraphics();
					this.Img_evideos = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_evideos2.gif"));
					this.isevideos = true;
					this.drawvid(this.vidx, this.vidy, graphic47);
					graphic47.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
				if (this.egame_pressed())
				{
					Graphics graphic48;
					graphic48 = this.CreateGraphics();
					this.Img_egames = new Bitmap(this.flthemepath + this.fltheme + this.FIXPIC("\\pda_egame2.gif"));
					this.isegame = true;
					this.drawgames(this.gamesx, this.gamesy, graphic48);
					graphic48.Dispose();
					this.VolumeCurrent();
					this.sclick.Play();
					this.VolumeReset();
				}
			}
			catch
			{
				// This catch is reached after any exception above. The new Exception is neither
				// thrown nor stored, so the press ends without notice and the remaining checks are
				// skipped.
				Exception exp = new Exception();
			}
		}
	}
}

/*
 * Shows a borderless, skinnable notice whose message text comes from the setting
 * "UpdateNotificationText" when the form loads. Both the small "x" button and the Proceed button
 * end the dialog with DialogResult.Yes, so a caller cannot tell them apart. The form has no title
 * bar, so mouse handlers on the form and on the full-size panel let the user drag it. LoadFormSkin
 * is a separate call that builds the skin from the skin resource file. It shows each failure in a
 * message box before returning false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using System.Web.Services;
using System.Web.Services.Protocols;


using Microsoft.VisualBasic.MyServices;

using Microsoft.VisualBasic;

using MP3_Parser;

using ActiveXDotNet;

using System.Runtime.Serialization.Formatters.Soap;

using System.Web;

using Mp3Sharp;
using CS_Ringtone_Ripper.RipperSrvc;

using Microsoft.VisualBasic.ApplicationServices;

namespace CS_Ringtone_Ripper
{
	public class UpdateNotification : System.Windows.Forms.Form
	{

		#region Windows Form Designer generated code

		public UpdateNotification()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Lime is both the form's BackColor and its TransparencyKey, and the panel is transparent,
		/// so areas the skin image leaves uncovered are not drawn.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateNotification));
			this.panelBack = new System.Windows.Forms.Panel();
			this.labelMsg = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureButtonClose = new IxsaLin.PictureButton();
			this.btnProceedX = new IxsaLin.PictureButton();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			//
			//panelBack
			//
			this.panelBack.BackColor = System.Drawing.Color.Transparent;
			this.panelBack.Controls.Add(this.labelMsg);
			this.panelBack.Controls.Add(this.pictureBox1);
			this.panelBack.Controls.Add(this.pictureButtonClose);
			this.panelBack.Controls.Add(this.btnProceedX);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(320, 252);
			this.panelBack.TabIndex = 4;
			this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
			this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
			this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
			//
			//labelMsg
			//
			this.labelMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMsg.ForeColor = System.Drawing.Color.Black;
			this.labelMsg.Location = new Point(29, 109);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(263, 73);
			this.labelMsg.TabIndex = 27;
			//
			//pictureBox1
			//
			this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
			this.pictureBox1.Location = new Point(17, 66);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(139, 21);
			this.pictureBox1.TabIndex = 26;
			this.pictureBox1.TabStop = false;
			//
			//pictureButtonClose
			//
			this.pictureButtonClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureButtonClose.BackColorDisabled = System.Drawing.Color.Transparent;
			this.pictureButtonClose.BackColorOver = System.Drawing.Color.DarkBlue;
			this.pictureButtonClose.BackColorPressed = System.Drawing.Color.Blue;
			this.pictureButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureButtonClose.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.pictureButtonClose.ForeColorOver = System.Drawing.Color.LightYellow;
			this.pictureButtonClose.ForeColorPressed = System.Drawing.Color.Yellow;
			this.pictureButtonClose.ImageDefault = null;
			this.pictureButtonClose.ImageDisabled = null;
			this.pictureButtonClose.ImageNormal = null;
			this.pictureButtonClose.ImageOver = null;
			this.pictureButtonClose.ImagePressed = null;
			this.pictureButtonClose.Location = new Point(301, 6);
			this.pictureButtonClose.Name = "pictureButtonClose";
			this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
			this.pictureButtonClose.TabIndex = 25;
			this.pictureButtonClose.TabStop = false;
			this.pictureButtonClose.Text = "x";
			this.pictureButtonClose.Click += new System.EventHandler(this.btnProceed_Click);
			//
			//btnProceedX
			//
			this.btnProceedX.BackColor = System.Drawing.Color.Transparent;
			this.btnProceedX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnProceedX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnProceedX.BackColorPressed = System.Drawing.Color.Blue;
			this.btnProceedX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnProceedX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnProceedX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnProceedX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnProceedX.ImageDefault = null;
			this.btnProceedX.ImageDisabled = null;
			this.btnProceedX.ImageNormal = null;
			this.btnProceedX.ImageOver = null;
			this.btnProceedX.ImagePressed = null;
			this.btnProceedX.Location = new Point(122, 203);
			this.btnProceedX.Name = "btnProceedX";
			this.btnProceedX.Size = new System.Drawing.Size(77, 24);
			this.btnProceedX.TabIndex = 4;
			this.btnProceedX.Text = "Proceed";
			this.btnProceedX.Click += new System.EventHandler(this.btnProceed_Click);
			//
			//UpdateNotification
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lime;
			this.ClientSize = new System.Drawing.Size(320, 252);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

			this.Name = "UpdateNotification";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ringtone Ripper";
			this.TransparencyKey = System.Drawing.Color.Lime;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
			this.Load += new System.EventHandler(this.UpdateNotification_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelBack;

		private void btnProceed_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it and returns Yes to
			// the caller.
			this.DialogResult = DialogResult.Yes;
		}



		/// <summary>
		/// Mouse position in panel coordinates when the left button went down; it stays fixed for
		/// the whole drag.
		/// </summary>
		private Point panelBack_ptStart = default(Point);

		private bool panelBack_mouseDownFlag = false;

		private IxsaLin.PictureButton btnProceedX;
		private IxsaLin.PictureButton pictureButtonClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelMsg;

		private void UpdateNotification_Load(object sender, System.EventArgs e)
		{
			labelMsg.Text = RRHelpers.StaticHelpers.GetSettingsString("UpdateNotificationText");
		}

		private void panelBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				panelBack_mouseDownFlag = true;
				panelBack_ptStart.X = e.X;
				panelBack_ptStart.Y = e.Y;
				this.Cursor = Cursors.SizeAll;

			}
		}

		private void panelBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				panelBack_mouseDownFlag = false;
				this.Cursor = Cursors.Default;
			}
		}

		private void panelBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (panelBack_mouseDownFlag) {
				// The panel fills the form from (0, 0), so e.X is measured from a point that moves
				// with the form, and the difference is how far the pointer left the grab point. If
				// the press was at (50, 40) and the pointer moves to (60, 45), the form shifts 10
				// right and 5 down, and the pointer is again at (50, 40).
				Left += e.X - panelBack_ptStart.X;
				Top += e.Y - panelBack_ptStart.Y;
			}
		}

		public bool LoadFormSkin(string SkinID)
		{
			// An empty SkinID returns false without a message; a null one goes on to load the
			// resources.
			if (SkinID == "") {
				return false;
			}
			RRHelpers.ResourceRetriever resRetriever = null;
			try {
				resRetriever = new RRHelpers.ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
			if (resRetriever == null) {
				return false;
			}

			//				and get skins.xml
			XmlDocument xmlSkins = null;

			try {
				xmlSkins = resRetriever.LoadXML("Skins.xml");
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);

			}

			if (xmlSkins == null) {
				return false;
			}
			// Each step needs the one before: first the resource file, then Skins.xml from it,
			// then this form's skin section, then its validity check.
			RRSkins.SkinHelper SkinHelper = new RRSkins.SkinHelper(xmlSkins);
			if (!SkinHelper.LoadUpdateNotificationForm(SkinID)) {
				System.Windows.Forms.MessageBox.Show("Unable to load skin for UpdateNotification Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (!SkinHelper.Skin.UpdateNotificationForm.IsValid()) {
				System.Windows.Forms.MessageBox.Show("Invalid or missing data for UpdateNotification Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			//assign skin
			try {
				RRSkins.SkinAssignHelper.AssignBGPicToPanel(panelBack, SkinHelper.Skin.UpdateNotificationForm, resRetriever);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(pictureButtonClose, SkinHelper.Skin.UpdateNotificationForm.CloseButton, resRetriever);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnProceedX, SkinHelper.Skin.UpdateNotificationForm.ProceedButton, resRetriever);

			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}

/*
 * A borderless, skinnable replacement for the standard message box. Callers set the message, icon
 * and button set, then show the form. Each activation rebuilds the icon bitmap, the text and a
 * centred row of visible buttons from those properties. Each answer button writes DialogResult and
 * closes the form, and the small close button does the same with an answer that depends on the
 * button set. Because the form has no title bar, the back panel's mouse handlers let the user drag
 * the window. LoadFormSkin applies skin images to the panel, buttons and text box, and returns
 * false on any failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using RRHelpers;
using RRSkins;

namespace CS_Ringtone_Ripper
{
	/// <summary>
	/// Borderless dialog that stands in for MessageBox. Set MessageX, MessageBoxIconX and
	/// MessageBoxButtonsX before showing it; the answer is returned through DialogResult.
	/// </summary>
	public class frmMessageBox : System.Windows.Forms.Form
	{
			
		/// <summary>
		/// The system icon chosen by SetupIcon from m_MessageBoxIcon. Null means the picture box is
		/// left empty.
		/// </summary>
		private System.Drawing.Icon m_iconImage = null; 
		private System.Windows.Forms.MessageBoxIcon m_MessageBoxIcon = MessageBoxIcon.None;
		private System.Windows.Forms.MessageBoxButtons m_MessageBoxButtons = MessageBoxButtons.OK;

        //Note: to break a line use \n (x"0A") instead of CrLF. When TextBox.Text set to "abc" this \n will be replaced with CrLF
        private string m_Message = "";

        /// <summary>
        /// Horizontal space in pixels between neighbouring buttons in a row, used in every width
        /// and position sum in SetupButtons.
        /// </summary>
        private readonly int m_nButtonsGap = 10;
		/// <summary>
		/// Matches the Y of 203 that the designer gives every answer button, so rearranging keeps
		/// them on their designed row.
		/// </summary>
		private readonly int m_nCurrentButtonsY = 203;

		public frmMessageBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Read only in OnActivated, so a change made while the dialog is open shows the next time
		/// it is activated.
		/// </summary>
		public MessageBoxIcon MessageBoxIconX 
		{
			get { return m_MessageBoxIcon; }

			set { m_MessageBoxIcon = value; }
		}

		/// <summary>
		/// Drives both SetupButtons and buttonClose_Click, so the visible buttons and the close
		/// button's answer always come from the same value.
		/// </summary>
		public MessageBoxButtons MessageBoxButtonsX 
		{
			get { return m_MessageBoxButtons; }

			set { m_MessageBoxButtons = value; }
		}

		public string MessageX 
		{
			get 
			{ 
				return m_Message;
			}

			set 
			{ 
				m_Message = value;
                // Fold any existing CRLF to LF first, so the next line turns every break into
                // exactly one CRLF instead of producing CR CR LF. A multiline TextBox only breaks
                // lines on CRLF. A null value throws here.
                m_Message = m_Message.Replace("\r\n", "\n");
                // For example, "a\r\nb\nc" first becomes "a\nb\nc" and then "a\r\nb\r\nc".
                m_Message = m_Message.Replace("\n", "\r\n");
            }
		}

		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the component container; the base call runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region " Windows Form Designer generated code "

		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// The small "x" at the top right. SetupButtons enables or disables it, and
		/// buttonClose_Click decides its answer.
		/// </summary>
		private IxsaLin.PictureButton pictureButtonClose;
		/// <summary>
		/// The seven answer buttons all start hidden. SetupButtons picks which ones show and
		/// recomputes their X positions.
		/// </summary>
		private IxsaLin.PictureButton buttonAbortX;
		private IxsaLin.PictureButton buttonRetryX;
		private IxsaLin.PictureButton buttonIgnoreX;
		private IxsaLin.PictureButton buttonYesX;
		private IxsaLin.PictureButton buttonNoX;
		private IxsaLin.PictureButton buttonOKX;
		private IxsaLin.PictureButton buttonCancelX;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and the check in Dispose skips
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Builds the designer layout: a panel fills the 320x252 client area and holds the icon
		/// box, a read-only multiline message box with a vertical scroll bar, the close button and
		/// the hidden answer buttons. The form's Lime back colour equals its TransparencyKey, so
		/// every part of the form that the panel's skin does not paint is see-through. The panel's
		/// mouse events are wired to the drag handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMessageBox));
			this.panelBack = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.buttonOKX = new IxsaLin.PictureButton();
			this.buttonYesX = new IxsaLin.PictureButton();
			this.buttonIgnoreX = new IxsaLin.PictureButton();
			this.buttonAbortX = new IxsaLin.PictureButton();
			this.buttonRetryX = new IxsaLin.PictureButton();
			this.buttonNoX = new IxsaLin.PictureButton();
			this.buttonCancelX = new IxsaLin.PictureButton();
			this.pictureButtonClose = new IxsaLin.PictureButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.Color.Transparent;
			this.panelBack.Controls.Add(this.pictureBox2);
			this.panelBack.Controls.Add(this.buttonOKX);
			this.panelBack.Controls.Add(this.buttonYesX);
			this.panelBack.Controls.Add(this.buttonIgnoreX);
			this.panelBack.Controls.Add(this.buttonAbortX);
			this.panelBack.Controls.Add(this.buttonRetryX);
			this.panelBack.Controls.Add(this.buttonNoX);
			this.panelBack.Controls.Add(this.buttonCancelX);
			this.panelBack.Controls.Add(this.pictureButtonClose);
			this.panelBack.Controls.Add(this.pictureBox1);
			this.panelBack.Controls.Add(this.textBoxMessage);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(320, 252);
			this.panelBack.TabIndex = 0;
			this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
			this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
			this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(17, 67);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(71, 21);
			this.pictureBox2.TabIndex = 16;
			this.pictureBox2.TabStop = false;
			// 
			// buttonOKX
			// 
			this.buttonOKX.BackColor = System.Drawing.Color.Transparent;
			this.buttonOKX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonOKX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonOKX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonOKX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOKX.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOKX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonOKX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonOKX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonOKX.ImageDefault = null;
			this.buttonOKX.ImageDisabled = null;
			this.buttonOKX.ImageNormal = null;
			this.buttonOKX.ImageOver = null;
			this.buttonOKX.ImagePressed = null;
			this.buttonOKX.Location = new System.Drawing.Point(221, 203);
			this.buttonOKX.Name = "buttonOKX";
			this.buttonOKX.Size = new System.Drawing.Size(55, 24);
			this.buttonOKX.TabIndex = 9;
			this.buttonOKX.Text = "OK";
			this.buttonOKX.Visible = false;
			this.buttonOKX.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonYesX
			// 
			this.buttonYesX.BackColor = System.Drawing.Color.Transparent;
			this.buttonYesX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonYesX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonYesX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonYesX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonYesX.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYesX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonYesX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonYesX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonYesX.ImageDefault = null;
			this.buttonYesX.ImageDisabled = null;
			this.buttonYesX.ImageNormal = null;
			this.buttonYesX.ImageOver = null;
			this.buttonYesX.ImagePressed = null;
			this.buttonYesX.Location = new System.Drawing.Point(155, 203);
			this.buttonYesX.Name = "buttonYesX";
			this.buttonYesX.Size = new System.Drawing.Size(55, 24);
			this.buttonYesX.TabIndex = 11;
			this.buttonYesX.Text = "Yes";
			this.buttonYesX.Visible = false;
			this.buttonYesX.Click += new System.EventHandler(this.buttonYes_Click);
			// 
			// buttonIgnoreX
			// 
			this.buttonIgnoreX.BackColor = System.Drawing.Color.Transparent;
			this.buttonIgnoreX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonIgnoreX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonIgnoreX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonIgnoreX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonIgnoreX.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonIgnoreX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonIgnoreX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonIgnoreX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonIgnoreX.ImageDefault = null;
			this.buttonIgnoreX.ImageDisabled = null;
			this.buttonIgnoreX.ImageNormal = null;
			this.buttonIgnoreX.ImageOver = null;
			this.buttonIgnoreX.ImagePressed = null;
			this.buttonIgnoreX.Location = new System.Drawing.Point(108, 203);
			this.buttonIgnoreX.Name = "buttonIgnoreX";
			this.buttonIgnoreX.Size = new System.Drawing.Size(77, 24);
			this.buttonIgnoreX.TabIndex = 13;
			this.buttonIgnoreX.Text = "Ignore";
			this.buttonIgnoreX.Visible = false;
			this.buttonIgnoreX.Click += new System.EventHandler(this.buttonIgnore_Click);
			// 
			// buttonAbortX
			// 
			this.buttonAbortX.BackColor = System.Drawing.Color.Transparent;
			this.buttonAbortX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonAbortX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonAbortX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonAbortX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonAbortX.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.buttonAbortX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonAbortX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonAbortX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonAbortX.ImageDefault = null;
			this.buttonAbortX.ImageDisabled = null;
			this.buttonAbortX.ImageNormal = null;
			this.buttonAbortX.ImageOver = null;
			this.buttonAbortX.ImagePressed = null;
			this.buttonAbortX.Location = new System.Drawing.Point(12, 203);
			this.buttonAbortX.Name = "buttonAbortX";
			this.buttonAbortX.Size = new System.Drawing.Size(77, 24);
			this.buttonAbortX.TabIndex = 5;
			this.buttonAbortX.Text = "Abort";
			this.buttonAbortX.Visible = false;
			this.buttonAbortX.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// buttonRetryX
			// 
			this.buttonRetryX.BackColor = System.Drawing.Color.Transparent;
			this.buttonRetryX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonRetryX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonRetryX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonRetryX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRetryX.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.buttonRetryX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonRetryX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonRetryX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonRetryX.ImageDefault = null;
			this.buttonRetryX.ImageDisabled = null;
			this.buttonRetryX.ImageNormal = null;
			this.buttonRetryX.ImageOver = null;
			this.buttonRetryX.ImagePressed = null;
			this.buttonRetryX.Location = new System.Drawing.Point(60, 203);
			this.buttonRetryX.Name = "buttonRetryX";
			this.buttonRetryX.Size = new System.Drawing.Size(77, 24);
			this.buttonRetryX.TabIndex = 10;
			this.buttonRetryX.Text = "Retry";
			this.buttonRetryX.Visible = false;
			this.buttonRetryX.Click += new System.EventHandler(this.buttonRetry_Click);
			// 
			// buttonNoX
			// 
			this.buttonNoX.BackColor = System.Drawing.Color.Transparent;
			this.buttonNoX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonNoX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonNoX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonNoX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonNoX.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNoX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonNoX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonNoX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonNoX.ImageDefault = null;
			this.buttonNoX.ImageDisabled = null;
			this.buttonNoX.ImageNormal = null;
			this.buttonNoX.ImageOver = null;
			this.buttonNoX.ImagePressed = null;
			this.buttonNoX.Location = new System.Drawing.Point(190, 203);
			this.buttonNoX.Name = "buttonNoX";
			this.buttonNoX.Size = new System.Drawing.Size(55, 24);
			this.buttonNoX.TabIndex = 12;
			this.buttonNoX.Text = "No";
			this.buttonNoX.Visible = false;
			this.buttonNoX.Click += new System.EventHandler(this.buttonNo_Click);
			// 
			// buttonCancelX
			// 
			this.buttonCancelX.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancelX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonCancelX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonCancelX.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonCancelX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancelX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonCancelX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonCancelX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonCancelX.ImageDefault = null;
			this.buttonCancelX.ImageDisabled = null;
			this.buttonCancelX.ImageNormal = null;
			this.buttonCancelX.ImageOver = null;
			this.buttonCancelX.ImagePressed = null;
			this.buttonCancelX.Location = new System.Drawing.Point(232, 203);
			this.buttonCancelX.Name = "buttonCancelX";
			this.buttonCancelX.Size = new System.Drawing.Size(77, 24);
			this.buttonCancelX.TabIndex = 15;
			this.buttonCancelX.Text = "Cancel";
			this.buttonCancelX.Visible = false;
			this.buttonCancelX.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// pictureButtonClose
			// 
			this.pictureButtonClose.BackColor = System.Drawing.Color.Transparent;
			this.pictureButtonClose.BackColorDisabled = System.Drawing.Color.Transparent;
			this.pictureButtonClose.BackColorOver = System.Drawing.Color.DarkBlue;
			this.pictureButtonClose.BackColorPressed = System.Drawing.Color.Blue;
			this.pictureButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.pictureButtonClose.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.pictureButtonClose.ForeColorOver = System.Drawing.Color.LightYellow;
			this.pictureButtonClose.ForeColorPressed = System.Drawing.Color.Yellow;
			this.pictureButtonClose.ImageDefault = null;
			this.pictureButtonClose.ImageDisabled = null;
			this.pictureButtonClose.ImageNormal = null;
			this.pictureButtonClose.ImageOver = null;
			this.pictureButtonClose.ImagePressed = null;
			this.pictureButtonClose.Location = new System.Drawing.Point(299, 7);
			this.pictureButtonClose.Name = "pictureButtonClose";
			this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
			this.pictureButtonClose.TabIndex = 0;
			this.pictureButtonClose.TabStop = false;
			this.pictureButtonClose.Text = "x";
			this.pictureButtonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(270, 62);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.BackColor = System.Drawing.Color.White;
			this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxMessage.Location = new System.Drawing.Point(25, 112);
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ReadOnly = true;
			this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxMessage.Size = new System.Drawing.Size(268, 75);
			this.textBoxMessage.TabIndex = 1;
			this.textBoxMessage.TabStop = false;
			this.textBoxMessage.Text = "";
			// 
			// frmMessageBox
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lime;
			this.ClientSize = new System.Drawing.Size(320, 252);
			this.ControlBox = false;
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMessageBox";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmMessageBox";
			this.TransparencyKey = System.Drawing.Color.Lime;
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
		
		#region " Code "

		/// <summary>
		/// Runs on every activation, not only the first, so the icon, text and buttons are rebuilt
		/// from the current properties each time the dialog regains focus.
		/// </summary>
		protected override void OnActivated(EventArgs e) 
		{
			// Icon, text and buttons are set up independently of one another. base.OnActivated
			// runs after them, so Activated handlers see the rebuilt dialog.
			SetupIcon();

			SetupMessage();
			SetupButtons();
			
			base.OnActivated(e);
		}

		protected void SetupMessage()
		{
			// MessageX already holds CRLF breaks, so each line shows on its own row in the
			// multiline box.
			textBoxMessage.Text = MessageX;
		}

		/// <summary>
		/// Every button is hidden first, so only the set chosen below ends up visible. Values not
		/// listed in the switch leave no answer button showing.
		/// </summary>
		protected void SetupButtons()
		{
			//Hide buttons
			buttonAbortX.Visible = false;
			buttonRetryX.Visible = false;
			buttonIgnoreX.Visible = false;
			buttonOKX.Visible = false;
			buttonCancelX.Visible = false;
			buttonYesX.Visible = false;
			buttonNoX.Visible = false;
			
			// Both stay 0 when the switch matches no set, and no button is placed.
			int nButtonsWidth = 0;
			int nButtonsStartX = 0;
			
			// With no border, Width equals the client width of 320, so the centre is 160.
			int nFormHalfWidth = this.Width / 2;
			// Every visible button sits on the designer's row, below the message text.
			int nButtonsY = m_nCurrentButtonsY;

			switch (this.MessageBoxButtonsX)
			{
				// AbortRetryIgnore and YesNo disable the close button. buttonClose_Click also
				// ignores those two sets, so keep both switches in step.
				case MessageBoxButtons.AbortRetryIgnore :
					
					this.pictureButtonClose.Enabled = false;

					nButtonsWidth = this.buttonAbortX.Width + m_nButtonsGap + this.buttonRetryX.Width + m_nButtonsGap + this.buttonIgnoreX.Width;
														
					// The total row is 77+10+77+10+77 = 251, so the row starts at 160-125 = 35.
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonAbortX.Location = new Point(nButtonsStartX, nButtonsY);
					// Retry starts at 35+77+10 = 122, and Ignore starts at 122+77+10 = 209.
					this.buttonRetryX.Location = new Point( nButtonsStartX + this.buttonAbortX.Width + m_nButtonsGap, nButtonsY);
					this.buttonIgnoreX.Location = new Point( nButtonsStartX + this.buttonAbortX.Width + m_nButtonsGap + this.buttonRetryX.Width + m_nButtonsGap, nButtonsY);

					this.buttonAbortX.Visible = true;
					this.buttonRetryX.Visible = true;
					this.buttonIgnoreX.Visible = true;
					
					break;
				
				
				case MessageBoxButtons.OK :

					this.pictureButtonClose.Enabled = true;

					nButtonsWidth = this.buttonOKX.Width;
												
					// A single OK button is 55 wide, so it starts at 160-27 = 133.
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonOKX.Location = new Point(nButtonsStartX, nButtonsY);
					
					this.buttonOKX.Visible = true;
					
					break;
				
				// 55+10+77 = 142 wide, so OK starts at 160-71 = 89 and Cancel at 89+55+10 = 154.
				case MessageBoxButtons.OKCancel :

					this.pictureButtonClose.Enabled = true;
					
					nButtonsWidth = this.buttonOKX.Width + m_nButtonsGap + this.buttonCancelX.Width;
										
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonOKX.Location = new Point(nButtonsStartX, nButtonsY);
					this.buttonCancelX.Location = new Point( nButtonsStartX + this.buttonOKX.Width + m_nButtonsGap, nButtonsY);

					this.buttonOKX.Visible = true;
					this.buttonCancelX.Visible = true;
					
					break;
				
				// 77+10+77 = 164 wide, so Retry starts at 160-82 = 78 and Cancel at 78+77+10 =
				// 165.
				case MessageBoxButtons.RetryCancel :

					this.pictureButtonClose.Enabled = true;
					
					nButtonsWidth = this.buttonRetryX.Width + m_nButtonsGap + this.buttonCancelX.Width;
										
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonRetryX.Location = new Point(nButtonsStartX, nButtonsY);
					this.buttonCancelX.Location = new Point( nButtonsStartX + this.buttonRetryX.Width + m_nButtonsGap, nButtonsY);

					this.buttonRetryX.Visible = true;
					this.buttonCancelX.Visible = true;
					
					break;
				
				// 55+10+55 = 120 wide, so Yes starts at 100 and No at 165.
				case MessageBoxButtons.YesNo :
					
					this.pictureButtonClose.Enabled = false;

					nButtonsWidth = this.buttonYesX.Width + m_nButtonsGap + this.buttonNoX.Width;
										
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonYesX.Location = new Point(nButtonsStartX, nButtonsY);
					this.buttonNoX.Location = new Point( nButtonsStartX + this.buttonYesX.Width + m_nButtonsGap, nButtonsY);

					this.buttonYesX.Visible = true;
					this.buttonNoX.Visible = true;

					break;
				
				case MessageBoxButtons.YesNoCancel :

					this.pictureButtonClose.Enabled = true;
					
					// The total row is 55+10+55+10+77 = 207, so the row starts at 160-103 = 57.
					nButtonsWidth = this.buttonYesX.Width + m_nButtonsGap + this.buttonNoX.Width + m_nButtonsGap + this.buttonCancelX.Width;
										
					nButtonsStartX = nFormHalfWidth - nButtonsWidth/2;

					this.buttonYesX.Location = new Point(nButtonsStartX, nButtonsY);
					this.buttonNoX.Location = new Point( nButtonsStartX + this.buttonYesX.Width + m_nButtonsGap, nButtonsY);
					this.buttonCancelX.Location = new Point( nButtonsStartX + this.buttonYesX.Width + m_nButtonsGap + this.buttonNoX.Width + m_nButtonsGap, nButtonsY);					

					this.buttonYesX.Visible = true;
					this.buttonNoX.Visible = true;
					this.buttonCancelX.Visible = true;
										
					break;
				// The close button keeps whatever Enabled state the previous setup left it in.
				default:
					break;

			}
		}

		protected void SetupIcon()
		{
			// The enum aliases share values, so Hand and Stop land on Error, Warning on
			// Exclamation, and Asterisk on Information. Any other value keeps the previous icon.
			switch (m_MessageBoxIcon)
			{
				case MessageBoxIcon.None :
					m_iconImage = null;					
					break;
				
				case MessageBoxIcon.Error :
					m_iconImage = System.Drawing.SystemIcons.Error;					
					break;
				
				case MessageBoxIcon.Exclamation :
					m_iconImage = System.Drawing.SystemIcons.Exclamation;					
					break;
				
				case MessageBoxIcon.Question :
					m_iconImage = System.Drawing.SystemIcons.Question;					
					break;
				
				case MessageBoxIcon.Information :
					// Information is drawn with the Asterisk system icon.
					m_iconImage = System.Drawing.SystemIcons.Asterisk;					
					break;
			}
			
			// The old bitmap is disposed before pictureBox1 gets its replacement, which is why
			// both branches below assign Image.
			if (pictureBox1.Image != null)
				pictureBox1.Image.Dispose();
			if (m_iconImage != null)
			{
				// A new bitmap is made on every activation; the previous one is released above.
				pictureBox1.Image = m_iconImage.ToBitmap();
			}
			else
			{
				pictureBox1.Image = null;
			}
		}

		
		/// <summary>
		/// True only between a left press and a left release on the panel. MouseMove moves the form
		/// only while it is set.
		/// </summary>
		private bool panelBack_mouseDownFlag = false;
		/// <summary>
		/// The pointer position at the press, in panel coordinates, taken from the MouseEventArgs.
		/// </summary>
		private System.Drawing.Point panelBack_ptStart;
		
		/// <summary>
		/// The grab point is stored in panel coordinates. The panel moves with the form, so after
		/// each step the pointer is back at this point and it never needs updating.
		/// </summary>
		private void panelBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
					
			// Only the left button starts a drag.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				panelBack_mouseDownFlag = true;
				panelBack_ptStart.X = e.X;
				panelBack_ptStart.Y = e.Y;

				this.Cursor = System.Windows.Forms.Cursors.SizeAll;
			}
		}

		/// <summary>
		/// A left release ends the drag and puts back the default cursor in place of the SizeAll
		/// cursor set in MouseDown.
		/// </summary>
		private void panelBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				panelBack_mouseDownFlag = false;
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}		
		}

		private void panelBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
					
			// Without a held left button, moving the pointer over the panel does nothing.
			if (this.panelBack_mouseDownFlag == true)
			{
				// Shift the form by the pointer's offset from the grab point. Grabbing at (40,20)
				// and moving to (45,18) moves the form 5 right and 2 up.
				this.Left = this.Left + (e.X - this.panelBack_ptStart.X);
				this.Top = this.Top + (e.Y - this.panelBack_ptStart.Y);
			}
		}

		/// <summary>
		/// Every answer handler stores its result before Close, so the caller of ShowDialog can
		/// read it once the dialog returns.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Shown only with the AbortRetryIgnore and RetryCancel sets.
		/// </summary>
		private void buttonRetry_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.Close();
		}

		/// <summary>
		/// Shown only with the YesNo and YesNoCancel sets.
		/// </summary>
		private void buttonYes_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.Close();

		}

		private void buttonNo_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.No;
			this.Close();
		}

		/// <summary>
		/// Shared by the OKCancel, RetryCancel and YesNoCancel sets.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();

		}

		/// <summary>
		/// Shown only with the AbortRetryIgnore set.
		/// </summary>
		private void buttonAbort_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.Close();
		}

		private void buttonIgnore_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// The close button maps to the set's cancelling answer. For OK it answers OK. Sets
			// that have no such answer leave the dialog open.
			switch (this.MessageBoxButtonsX)
			{
				
				case MessageBoxButtons.AbortRetryIgnore :
					//do nothing
					return;
				
				// With a single OK button, closing counts as agreeing, just as the standard dialog
				// does.
				case MessageBoxButtons.OK :
					//click on OK automatically
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
					break;
								
				case MessageBoxButtons.OKCancel :
					//click Cancel automatically
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;
								
				case MessageBoxButtons.RetryCancel :
					//click Cancel automatically
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;
				
				case MessageBoxButtons.YesNo :
					//do nothing
					return;

				case MessageBoxButtons.YesNoCancel :
					//click Cancel automatically
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					break;
				
			}

			// Values not listed in the switch close the dialog with DialogResult left unchanged.
			this.Close();
		}
		#endregion

		# region " Skin code " 

        /// <summary>
        /// Returns false after reporting the problem through the standard MessageBox, because this
        /// dialog may not be usable yet.
        /// </summary>
        public bool LoadFormSkin(string SkinID, ResourceRetriever rcManager, SkinHelper skinHelper)
        {
            // A null skinHelper throws here, outside the try block, instead of returning false.
            // Loading must succeed before skinHelper.Skin.MessageBoxForm is read below.
            if (!skinHelper.LoadMessageBoxForm(SkinID))
            {
                System.Windows.Forms.MessageBox.Show("Unable to load selected skin!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Validity is checked before any control is touched, so an invalid skin leaves the
            // form looking as the designer built it.
            if (!skinHelper.Skin.MessageBoxForm.IsValid())
            {
                System.Windows.Forms.MessageBox.Show("Invalid or missing data for MessageBox Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {

                // If any assignment throws, the ones after it are skipped and the form stays
                // partly skinned.
                SkinAssignHelper.AssignBGPicToPanel(this.panelBack, skinHelper.Skin.MessageBoxForm, rcManager);

                // Each PictureButton gets its own entry from the skin. The close button takes
                // CloseButton even though it is not an answer button.
                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonAbortX, skinHelper.Skin.MessageBoxForm.AbortButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonCancelX, skinHelper.Skin.MessageBoxForm.CancelButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.pictureButtonClose, skinHelper.Skin.MessageBoxForm.CloseButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonIgnoreX, skinHelper.Skin.MessageBoxForm.IgnoreButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonNoX, skinHelper.Skin.MessageBoxForm.NoButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonOKX, skinHelper.Skin.MessageBoxForm.OKButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonRetryX, skinHelper.Skin.MessageBoxForm.RetryButton, rcManager);

                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonYesX, skinHelper.Skin.MessageBoxForm.YesButton, rcManager);

                // The message text box takes its look from the skin's TextBox entry and is the
                // last control skinned.
                SkinAssignHelper.AssigBaseTextBoxToTextBox(this.textBoxMessage, skinHelper.Skin.MessageBoxForm.TextBox, rcManager);

            }
            catch (System.Exception ex)
            {
                // Shows the exception's own message rather than a fixed text, then reports failure
                // to the caller.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // Reached only when every assignment in the try block completed.
            return true;

        }
        #endregion  

	}
	


}

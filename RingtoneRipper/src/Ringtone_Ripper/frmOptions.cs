/*
 * Runs the borderless settings dialog where the user enters a mobile number and password, checks
 * them online and stores them. The load handler fills the message label, the hidden provider list
 * and the saved values; OK runs the field validators, requires an internet connection, calls
 * RegistratoinManager.TestRegistration and saves only on success. The form is drawn with Lime as
 * both back colour and transparency key, so it has no title bar and is dragged through the
 * panelBack mouse handlers. LoadFormSkin is called from outside to apply images and styles from a
 * skin resource file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using RRHelpers;
using RRSkins;
using Microsoft.VisualBasic;
using IxsaLin;

namespace Ringtone_Ripper
{
	/// <summary>
	/// Summary description for frmOptions.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
        /// <summary>
        /// Optional skinned message box set by the caller; while it is null, every message falls
        /// back to the standard MessageBox.
        /// </summary>
        public RRHelpers.MessageBoxHelper MessageBoxX = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelMsg;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Provider nodes read from the settings XML by ShowProviders, kept after the combo box is
		/// filled.
		/// </summary>
		private System.Xml.XmlNodeList Providers;
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.TextBox txtPassword;
		internal System.Windows.Forms.TextBox txtCellPhoneNumber;
		internal System.Windows.Forms.ComboBox cmbProvider;
		internal System.Windows.Forms.LinkLabel lnkSignUP_URT;
		private System.Windows.Forms.Panel panelBack;
		private IxsaLin.PictureButton btnCancelX;
		private IxsaLin.PictureButton btnOKX;
        private IxsaLin.PictureButton pictureButtonClose;
		internal System.Windows.Forms.Label lblProvider;
		/// <summary>
		/// Drag state: the flag is true only between a left MouseDown and MouseUp, and the point is
		/// where the press began, in panel coordinates.
		/// </summary>
		private bool panelBack_mouseDownFlag = false;
		private Point panelBack_ptStart = new Point();

		public frmOptions()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOptions));
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtCellPhoneNumber = new System.Windows.Forms.TextBox();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.lblProvider = new System.Windows.Forms.Label();
            this.cmbProvider = new System.Windows.Forms.ComboBox();
            this.lnkSignUP_URT = new System.Windows.Forms.LinkLabel();
            this.panelBack = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelMsg = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureButtonClose = new IxsaLin.PictureButton();
            this.btnCancelX = new IxsaLin.PictureButton();
            this.btnOKX = new IxsaLin.PictureButton();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassword.Location = new System.Drawing.Point(135, 228);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(176, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.Text = "";
            this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtPassword_Validating);
            // 
            // txtCellPhoneNumber
            // 
            this.txtCellPhoneNumber.BackColor = System.Drawing.Color.White;
            this.txtCellPhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCellPhoneNumber.Location = new System.Drawing.Point(135, 201);
            this.txtCellPhoneNumber.Name = "txtCellPhoneNumber";
            this.txtCellPhoneNumber.Size = new System.Drawing.Size(176, 20);
            this.txtCellPhoneNumber.TabIndex = 4;
            this.txtCellPhoneNumber.Text = "";
            this.txtCellPhoneNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtCellPhoneNumber_Validating);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // lblProvider
            // 
            this.lblProvider.Location = new System.Drawing.Point(0, 0);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Size = new System.Drawing.Size(0, 0);
            this.lblProvider.TabIndex = 1;
            this.lblProvider.Text = "Provider :";
            this.lblProvider.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProvider.Visible = false;
            // 
            // cmbProvider
            // 
            this.cmbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvider.Location = new System.Drawing.Point(0, 0);
            this.cmbProvider.Name = "cmbProvider";
            this.cmbProvider.Size = new System.Drawing.Size(0, 21);
            this.cmbProvider.TabIndex = 2;
            this.cmbProvider.Visible = false;
            // 
            // lnkSignUP_URT
            // 
            this.lnkSignUP_URT.AutoSize = true;
            this.lnkSignUP_URT.Location = new System.Drawing.Point(275, 267);
            this.lnkSignUP_URT.Name = "lnkSignUP_URT";
            this.lnkSignUP_URT.Size = new System.Drawing.Size(40, 16);
            this.lnkSignUP_URT.TabIndex = 0;
            this.lnkSignUP_URT.TabStop = true;
            this.lnkSignUP_URT.Text = "Signup";
            this.lnkSignUP_URT.Visible = false;
            // 
            // panelBack
            // 
            this.panelBack.BackColor = System.Drawing.Color.Transparent;
            this.panelBack.Controls.Add(this.pictureBox1);
            this.panelBack.Controls.Add(this.labelMsg);
            this.panelBack.Controls.Add(this.label2);
            this.panelBack.Controls.Add(this.label1);
            this.panelBack.Controls.Add(this.pictureButtonClose);
            this.panelBack.Controls.Add(this.btnCancelX);
            this.panelBack.Controls.Add(this.btnOKX);
            this.panelBack.Controls.Add(this.txtCellPhoneNumber);
            this.panelBack.Controls.Add(this.txtPassword);
            this.panelBack.Controls.Add(this.lnkSignUP_URT);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(346, 307);
            this.panelBack.TabIndex = 12;
            this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
            this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
            this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 21);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // labelMsg
            // 
            this.labelMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelMsg.ForeColor = System.Drawing.Color.Black;
            this.labelMsg.Location = new System.Drawing.Point(17, 127);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(314, 68);
            this.labelMsg.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(36, 229);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 15);
            this.label2.TabIndex = 25;
            this.label2.Text = "Password:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(36, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 15);
            this.label1.TabIndex = 24;
            this.label1.Text = "Mobile Number:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.pictureButtonClose.Location = new System.Drawing.Point(325, 7);
            this.pictureButtonClose.Name = "pictureButtonClose";
            this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
            this.pictureButtonClose.TabIndex = 23;
            this.pictureButtonClose.TabStop = false;
            this.pictureButtonClose.Text = "x";
            this.pictureButtonClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCancelX
            // 
            this.btnCancelX.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelX.BackColorDisabled = System.Drawing.Color.Transparent;
            this.btnCancelX.BackColorOver = System.Drawing.Color.DarkBlue;
            this.btnCancelX.BackColorPressed = System.Drawing.Color.Blue;
            this.btnCancelX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelX.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.btnCancelX.ForeColorOver = System.Drawing.Color.LightYellow;
            this.btnCancelX.ForeColorPressed = System.Drawing.Color.Yellow;
            this.btnCancelX.ImageDefault = null;
            this.btnCancelX.ImageDisabled = null;
            this.btnCancelX.ImageNormal = null;
            this.btnCancelX.ImageOver = null;
            this.btnCancelX.ImagePressed = null;
            this.btnCancelX.Location = new System.Drawing.Point(171, 263);
            this.btnCancelX.Name = "btnCancelX";
            this.btnCancelX.Size = new System.Drawing.Size(77, 24);
            this.btnCancelX.TabIndex = 11;
            this.btnCancelX.Text = "Cancel";
            this.btnCancelX.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOKX
            // 
            this.btnOKX.BackColor = System.Drawing.Color.Transparent;
            this.btnOKX.BackColorDisabled = System.Drawing.Color.Transparent;
            this.btnOKX.BackColorOver = System.Drawing.Color.DarkBlue;
            this.btnOKX.BackColorPressed = System.Drawing.Color.Blue;
            this.btnOKX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOKX.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.btnOKX.ForeColorOver = System.Drawing.Color.LightYellow;
            this.btnOKX.ForeColorPressed = System.Drawing.Color.Yellow;
            this.btnOKX.ImageDefault = null;
            this.btnOKX.ImageDisabled = null;
            this.btnOKX.ImageNormal = null;
            this.btnOKX.ImageOver = null;
            this.btnOKX.ImagePressed = null;
            this.btnOKX.Location = new System.Drawing.Point(99, 263);
            this.btnOKX.Name = "btnOKX";
            this.btnOKX.Size = new System.Drawing.Size(55, 24);
            this.btnOKX.TabIndex = 10;
            this.btnOKX.Text = "OK";
            this.btnOKX.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Lime;
            this.ClientSize = new System.Drawing.Size(346, 307);
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.lblProvider);
            this.Controls.Add(this.cmbProvider);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ringtone Ripper - Settings";
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Validate fires the Validating handlers below; when one sets e.Cancel, it returns
				// false and the user is asked to fix the marked fields.
				if(this.Validate())
				{
                    if (!Helpers.InternetConnected())
                    {
                        if (this.MessageBoxX != null)
                            this.MessageBoxX.Show("You must be connected to the internet to enter your registration information.\nPlease connect to the internet and try again.", "Ringtone Ripper");
                        else
                            MessageBox.Show("You must be connected to the internet to enter your registration information.\nPlease connect to the internet and try again.", "Ringtone Ripper");

                        // The finally block still restores the arrow cursor after this early
                        // return.
                        return;
                    }



					RegistratoinManager oRR = new RegistratoinManager();
					// The provider id passed here comes from GetProviderSelctedID, not from the
					// hidden combo box.
					if(oRR.TestRegistration(this.txtCellPhoneNumber.Text, this.txtPassword.Text, this.GetProviderSelctedID()))
					{	
						//registration is valid
						SaveSettings();
						// Setting DialogResult on a modally shown form closes it, so settings are
						// saved before the caller sees OK.
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						//password is not valid!
						this.Cursor = Cursors.Arrow;
                        if (this.MessageBoxX != null)
                            this.MessageBoxX.Show("The Mobile number/password you have entered are not valid.\nPlease try again.", "Ringtone Ripper");
                        else
                            MessageBox.Show("The Mobile number/password you have entered are not valid.\nPlease try again.", "Ringtone Ripper");
					}
				}
				else
				{
					this.Cursor = Cursors.Arrow;
                    if (this.MessageBoxX != null)
                        this.MessageBoxX.Show("Please correct your errors and try again.", "Ringtone Ripper");
                    else
                        MessageBox.Show("Please correct your errors and try again.", "Ringtone Ripper");
				}
			}
			catch(Exception ex)
			{
                // Any exception from validation, the connection check or registration is reported
                // here, and the dialog stays open.
                GlobalErrorHandler.HandleError(ex, true);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}
		/// <summary>
		/// Stores the values that just passed TestRegistration: the provider id and password go
		/// into UserSettings, and the number goes through the Visual Basic SaveSetting store under
		/// "Ringtone Ripper", section "Settings".
		/// </summary>
		private void SaveSettings()
		{
			string pwd = this.txtPassword.Text;

            UserSettings.UploadProvider = GetProviderSelctedID();
			
			Interaction.SaveSetting("Ringtone Ripper", "Settings", "cellphonenumber", this.txtCellPhoneNumber.Text);
            UserSettings.pwd = pwd;
        }
		private int GetProviderSelctedID()
		{
            // Returns the fixed id 2 whatever the combo box shows, and this is the value tested
            // and saved as UploadProvider.
            return 2;
		}
		/// <summary>
		/// Fills both text boxes from UserSettings so an existing registration is shown when the
		/// dialog opens.
		/// </summary>
		private void GetSettings()
		{
			this.txtCellPhoneNumber.Text = UserSettings.CellPhoneNumber;

			string oPassword = UserSettings.pwd;
			this.txtPassword.Text = oPassword;
		}
		private void frmOptions_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Runs first, so a failure in ShowProviders or GetSettings still leaves the
                // message text in place.
                this.labelMsg.Text = RRHelpers.StaticHelpers.GetSettingsString("SettingsText");
				ShowProviders();
				GetSettings();
			}
			catch(Exception ex)
			{
                GlobalErrorHandler.HandleError(ex, true);
			}
		}
		private void ShowProviders()
		{
			System.Xml.XmlDocument Document;
			Document = Helpers.SettingsFile;
			
			// The absolute XPath reads every provider element under /ripper/providers, whatever
			// element DocumentElement is.
			this.Providers = Document.DocumentElement.SelectNodes("/ripper/providers/provider");
			this.cmbProvider.Items.Clear();
			int ItemIdx;
			int sProviderID;


			foreach(XmlNode node in Providers)
			{
				try
				{
					// A node with no name attribute makes GetNamedItem return null; the exception
					// is caught by the outer catch and that provider is left out.
					ItemIdx = this.cmbProvider.Items.Add(node.Attributes.GetNamedItem("name").Value);
					try
					{
						// A missing or non-numeric id is swallowed by the inner catch, so the
						// provider is still listed but never selected. If several ids match
						// UploadProvider, the last match stays selected.
						sProviderID = int.Parse(node.Attributes.GetNamedItem("id").Value);
						if(sProviderID == UserSettings.UploadProvider)
						{
							this.cmbProvider.SelectedIndex = ItemIdx;

						}
					}
					catch(Exception)
					{

					}

				}
				catch(Exception){}
			}
		}
        
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The Cancel and close buttons also have DialogResult Cancel set in the designer,
				// so this repeats what the click already does.
				this.DialogResult = DialogResult.Cancel;
			}
			catch(Exception ex)
			{
                GlobalErrorHandler.HandleError(ex, true);
			}
		}

		private void txtPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{	
				// Trim makes a password of only spaces count as empty, so it fails.
				if(txtPassword.Text.Trim() != "")
				{
					ErrorProvider1.SetError(this.txtPassword,"");
				}
				else
				{
					ErrorProvider1.SetError(this.txtPassword,"Please enter a valid password.");
					e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
                GlobalErrorHandler.HandleError(ex, true);
			}
		}

		private void txtCellPhoneNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				string sCellPhoneNumber = txtCellPhoneNumber.Text;
				// Separators are removed before the checks, so "555-123-4567" becomes
				// "5551234567", which has 10 digits and passes.
				sCellPhoneNumber = sCellPhoneNumber.Replace(" ", "");
				sCellPhoneNumber = sCellPhoneNumber.Replace(",", "");
				sCellPhoneNumber = sCellPhoneNumber.Replace(".", "");
				sCellPhoneNumber = sCellPhoneNumber.Replace("-", "");
				
				if(Helpers.IsNumeric(sCellPhoneNumber) == false)
				{
					ErrorProvider1.SetError(this.txtCellPhoneNumber,"Invalid cell phone number.");
					e.Cancel = true;				
				}
				else if(sCellPhoneNumber.Length < 10)
				{
					ErrorProvider1.SetError(this.txtCellPhoneNumber,"The cell phone number you have entered is to short.");
					e.Cancel = true;	
				}
				else
				{
					ErrorProvider1.SetError(this.txtCellPhoneNumber,"");
				}
			}
			catch(Exception ex)
			{
                GlobalErrorHandler.HandleError(ex, true);
			}
		}

		private void lnkSignUP_URT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the signup URL that Helpers returns for index 0 in the default handler for
			// that URL.
			System.Diagnostics.Process.Start(Helpers.GetServiceProvididerSignupUrl(0));
		}
		private void lnkSignUP_PRT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Helpers.GetServiceProvididerSignupUrl(1));	
		}
		private void panelBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				panelBack_mouseDownFlag = true;
				// e.X and e.Y are relative to panelBack, which fills the form, so this offset
				// stays the same while the form moves.
				panelBack_ptStart.X = e.X;
				panelBack_ptStart.Y = e.Y;
				this.Cursor = Cursors.SizeAll;
			}
		}
		private void panelBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) 
			{
				panelBack_mouseDownFlag = false;
				this.Cursor = Cursors.Default;
			}
		}
		private void panelBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (panelBack_mouseDownFlag) 
			{
				// The form moves by the pointer's offset from the start point. Pressing at (10,5)
				// and moving to (14,7) shifts the form by (4,2), which puts the pointer back at
				// (10,5) inside the panel, so each later move is measured against the same start.
				this.Left = this.Left + (e.X - panelBack_ptStart.X);
				this.Top = this.Top + (e.Y - panelBack_ptStart.Y);
			}
		}
        /// <summary>
        /// Returns false for an empty skin id and at each failed stage (resource file, Skins.xml,
        /// settings-form skin, validity check, assignment), and each stage after the id check shows
        /// its own error box. Returns true only after all six controls are skinned.
        /// </summary>
        public bool LoadFormSkin(string SkinID)
        {
            if (SkinID == "") return false;

            ResourceRetriever oResRet = null;

            try
            {
                oResRet = new ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            if (oResRet == null) return false;

            System.Xml.XmlDocument foDoc = null;

            try
            {
                foDoc = oResRet.LoadXML("Skins.xml");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            if (foDoc == null) return false;

            SkinHelper OSkinHelper = new RRSkins.SkinHelper(foDoc);

            if (OSkinHelper.LoadSettingsForm(SkinID) == false)
            {
                System.Windows.Forms.MessageBox.Show("Unable to load skin for Settings Form!", "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            if (OSkinHelper.Skin.SettingsForm.IsValid() == false)
            {
                System.Windows.Forms.MessageBox.Show("Invalid or missing data for Settings Form!", "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // The assignments run in order, so an exception partway leaves the earlier
                // controls skinned while the method returns false.
                SkinAssignHelper.AssignBGPicToPanel(this.panelBack, OSkinHelper.Skin.SettingsForm, oResRet);
                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(pictureButtonClose, OSkinHelper.Skin.SettingsForm.CloseButton, oResRet);
                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnCancelX, OSkinHelper.Skin.SettingsForm.CancelButton, oResRet);
                SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnOKX, OSkinHelper.Skin.SettingsForm.OKButton, oResRet);
                // Both text boxes get the same TextBox style from the skin.
                SkinAssignHelper.AssigBaseTextBoxToTextBox(this.txtCellPhoneNumber, OSkinHelper.Skin.SettingsForm.TextBox, oResRet);
                SkinAssignHelper.AssigBaseTextBoxToTextBox(this.txtPassword, OSkinHelper.Skin.SettingsForm.TextBox, oResRet);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
    }
}

/*
 * Runs a five-page registration and send-to-phone wizard in a borderless, skinnable form, showing
 * one panel at a time according to m_CurrentPage. The user accepts terms and enters a ten-digit
 * mobile number, which is sent to a web service that returns either a status string or a PIN. The
 * typed PIN is checked against the returned one, then a purchase call returns a password that is
 * saved and shown. The last page uploads the ringtone file. Each web call is started with a Begin
 * method, and its callback marshals results back to the UI thread through a label's
 * ISynchronizeInvoke before the page advances.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Web.Services.Protocols;
using RRHelpers;
using System.Text.RegularExpressions;
using System.Xml;
using RRSkins;
using System.IO;

/// <summary>
/// Callers should set StartPage and _RingToneName, and optionally MessageBoxX, before the form
/// loads, because Terms_Load shows whatever page m_CurrentPage holds and the upload page reads the
/// file path.
/// </summary>
public class Terms : System.Windows.Forms.Form
{
	/// <summary>
	/// The numeric order is the wizard order that DisplayNextPage follows; 0, the field's default
	/// when StartPage is never set, matches no page, so every panel stays hidden.
	/// </summary>
	public enum PagesEnum
	{
		PageTerms = 1,
		PageMobileNumber = 2,
		PagePinCode = 3,
		PageThankYou = 4,
		PageSendingToPhone = 5
	}

	/// <summary>
	/// When set, upload result messages go through this helper; when null, SetResultUP falls back
	/// to the standard MessageBox.
	/// </summary>
	public MessageBoxHelper MessageBoxX = null;

	/// <summary>
	/// Path of the ringtone file that ExecuteWebServiceCallUP reads whole and uploads; only its
	/// file name, with some characters removed, is sent as the upload name.
	/// </summary>
	public string _RingToneName = "";

	private PagesEnum m_CurrentPage;
	/// <summary>
	/// Sets the page shown on load; the same field then tracks the current page as the wizard
	/// advances.
	/// </summary>
	public PagesEnum StartPage
	{
		get { return m_CurrentPage; }
		set { m_CurrentPage = value; }
	}

	/// <summary>
	/// One proxy is shared by the registration, purchase and upload calls; each Begin call passes
	/// it as the async state so its callback can call the matching End method on the same instance.
	/// </summary>
	private CS_Ringtone_Ripper.RipperSrvc.RipperRegistration m_wsRR = null;

	public int userid = 0;
    public int carrier_id=0;
	public int CellPhoneTypeID = 0;
	public string CellPhoneNumber = "";
	public string Password = "";
	private string textpincode = "";
	/// <summary>
	/// Set true after the service rejects a number, so cmdSubmit_Click refuses to resend exactly
	/// the same digits.
	/// </summary>
	private bool returner = false;
	/// <summary>
	/// Raw registration reply: either one of the status strings tested in WSCallFinished or,
	/// failing those, the PIN itself.
	/// </summary>
	private string returner_textpincode = "";

	private string _textpincode = "";
	/// <summary>
	/// Holds the PIN returned by the registration call; button1_Click_1 compares the user's entry
	/// with it locally before starting the purchase call.
	/// </summary>
	public string TextPinCode
	{
		get { return _textpincode; }
		set { _textpincode = value; }
	}

	private string _mobilenumber = "";
	public string MobileNumber
	{
		get { return _mobilenumber; }
		set { _mobilenumber = value; }
	}

	public string Label1t
	{
		get { return textBoxlabel1t.Text; }
		set
        {
            // The setter does not store the value: it loads the RegistrationFinished template and
            // puts the value in place of every [PASS] marker, so the getter returns the whole
            // message rather than the password.
            string sS = StaticHelpers.GetSettingsString("RegistrationFinished");
            sS = sS.Replace("[PASS]", value);
            textBoxlabel1t.Text = sS;
 		}
	}
	#region Windows Form Designer generated code
	private delegate void SetString(string str);
	
    private System.Windows.Forms.Label labelFooter;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label_exists;
    internal System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtNumber;
    private System.Windows.Forms.TextBox txtRegion;
    private System.Windows.Forms.TextBox txtAreaCode;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.TextBox txttextpincode;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panelBack;
    private IxsaLin.PictureButton button1X;
    private System.Windows.Forms.PictureBox pictureBox2;
    private IxsaLin.PictureButton cmdSubmitX;
    private IxsaLin.PictureButton cmdYesX;
    private IxsaLin.PictureButton cmdNoX;
    private System.Windows.Forms.TextBox textBoxlabel1t;
    private IxsaLin.PictureButton buttonOKX;
    private IxsaLin.PictureButton pictureButtonClose;
    private System.Windows.Forms.PictureBox pictureBoxRegistration;
    private System.Windows.Forms.PictureBox pictureBoxTerms;
    private System.Windows.Forms.TextBox textBoxTerms;
    private IxsaLin.ProgressAnimation progressAnimation1;
    private System.Windows.Forms.Label labelCarriers;
    private System.Windows.Forms.Label labelTerms2;
    private System.Windows.Forms.PictureBox pictureBoxSendingToPhone;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Label labelMsgSending;
    internal System.Windows.Forms.Label label2;
    private System.Windows.Forms.LinkLabel linkLabelCS;
    internal System.Windows.Forms.Label label5;
    internal System.Windows.Forms.Label label7;
    private System.Windows.Forms.LinkLabel linkLabelACC;
    internal System.Windows.Forms.Label label8;
    internal System.Windows.Forms.Label label9;
    private IxsaLin.ProgressAnimation progressAnimationUP;
    private IxsaLin.PictureButton buttonOKX2;
    private IxsaLin.ProgressAnimation progressAnimationPIN;
    internal System.Windows.Forms.LinkLabel lnkTerms;
    internal System.Windows.Forms.LinkLabel lnkBillingTerms;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
	#endregion

	public Terms()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// Created once per form so that all three service calls and their callbacks use the same
		// proxy.
		m_wsRR = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Terms));
        this.labelFooter = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.textBoxTerms = new System.Windows.Forms.TextBox();
        this.cmdNoX = new IxsaLin.PictureButton();
        this.cmdYesX = new IxsaLin.PictureButton();
        this.panel2 = new System.Windows.Forms.Panel();
        this.labelCarriers = new System.Windows.Forms.Label();
        this.labelTerms2 = new System.Windows.Forms.Label();
        this.lnkTerms = new System.Windows.Forms.LinkLabel();
        this.lnkBillingTerms = new System.Windows.Forms.LinkLabel();
        this.progressAnimation1 = new IxsaLin.ProgressAnimation();
        this.cmdSubmitX = new IxsaLin.PictureButton();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label_exists = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.txtNumber = new System.Windows.Forms.TextBox();
        this.txtRegion = new System.Windows.Forms.TextBox();
        this.txtAreaCode = new System.Windows.Forms.TextBox();
        this.panel3 = new System.Windows.Forms.Panel();
        this.progressAnimationPIN = new IxsaLin.ProgressAnimation();
        this.button1X = new IxsaLin.PictureButton();
        this.lblMessage = new System.Windows.Forms.Label();
        this.txttextpincode = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.pictureBox2 = new System.Windows.Forms.PictureBox();
        this.panel4 = new System.Windows.Forms.Panel();
        this.buttonOKX = new IxsaLin.PictureButton();
        this.textBoxlabel1t = new System.Windows.Forms.TextBox();
        this.panelBack = new System.Windows.Forms.Panel();
        this.panel5 = new System.Windows.Forms.Panel();
        this.buttonOKX2 = new IxsaLin.PictureButton();
        this.linkLabelACC = new System.Windows.Forms.LinkLabel();
        this.label8 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.linkLabelCS = new System.Windows.Forms.LinkLabel();
        this.label5 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.progressAnimationUP = new IxsaLin.ProgressAnimation();
        this.labelMsgSending = new System.Windows.Forms.Label();
        this.pictureBoxSendingToPhone = new System.Windows.Forms.PictureBox();
        this.pictureButtonClose = new IxsaLin.PictureButton();
        this.pictureBoxRegistration = new System.Windows.Forms.PictureBox();
        this.pictureBoxTerms = new System.Windows.Forms.PictureBox();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.panel4.SuspendLayout();
        this.panelBack.SuspendLayout();
        this.panel5.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelFooter
        // 
        this.labelFooter.BackColor = System.Drawing.Color.Transparent;
        this.labelFooter.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelFooter.ForeColor = System.Drawing.Color.Black;
        this.labelFooter.Location = new System.Drawing.Point(10, 277);
        this.labelFooter.Name = "labelFooter";
        this.labelFooter.Size = new System.Drawing.Size(327, 12);
        this.labelFooter.TabIndex = 14;
        this.labelFooter.Text = "© 2006, Example Media, Inc. All Rights Reserved ";
        this.labelFooter.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.Transparent;
        this.panel1.Controls.Add(this.textBoxTerms);
        this.panel1.Controls.Add(this.cmdNoX);
        this.panel1.Controls.Add(this.cmdYesX);
        this.panel1.Location = new System.Drawing.Point(0, 119);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(346, 152);
        this.panel1.TabIndex = 16;
        this.panel1.Visible = false;
        this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // textBoxTerms
        // 
        this.textBoxTerms.BackColor = System.Drawing.Color.White;
        this.textBoxTerms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.textBoxTerms.Location = new System.Drawing.Point(24, 86);
        this.textBoxTerms.Name = "textBoxTerms";
        this.textBoxTerms.ReadOnly = true;
        this.textBoxTerms.Size = new System.Drawing.Size(311, 102);
        this.textBoxTerms.TabIndex = 16;
        this.textBoxTerms.TabStop = false;
        // 
        // cmdNoX
        // 
        this.cmdNoX.BackColor = System.Drawing.Color.Transparent;
        this.cmdNoX.BackColorDisabled = System.Drawing.Color.Transparent;
        this.cmdNoX.BackColorOver = System.Drawing.Color.DarkBlue;
        this.cmdNoX.BackColorPressed = System.Drawing.Color.Blue;
        this.cmdNoX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.cmdNoX.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.cmdNoX.ForeColorOver = System.Drawing.Color.LightYellow;
        this.cmdNoX.ForeColorPressed = System.Drawing.Color.Yellow;
        this.cmdNoX.ImageDefault = null;
        this.cmdNoX.ImageDisabled = null;
        this.cmdNoX.ImageNormal = null;
        this.cmdNoX.ImageOver = null;
        this.cmdNoX.ImagePressed = null;
        this.cmdNoX.Location = new System.Drawing.Point(184, 120);
        this.cmdNoX.Name = "cmdNoX";
        this.cmdNoX.Size = new System.Drawing.Size(77, 24);
        this.cmdNoX.TabIndex = 2;
        this.cmdNoX.Text = "I Disagree";
        this.cmdNoX.Click += new System.EventHandler(this.cmdNo_Click);
        // 
        // cmdYesX
        // 
        this.cmdYesX.BackColor = System.Drawing.Color.Transparent;
        this.cmdYesX.BackColorDisabled = System.Drawing.Color.Transparent;
        this.cmdYesX.BackColorOver = System.Drawing.Color.DarkBlue;
        this.cmdYesX.BackColorPressed = System.Drawing.Color.Blue;
        this.cmdYesX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.cmdYesX.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.cmdYesX.ForeColorOver = System.Drawing.Color.LightYellow;
        this.cmdYesX.ForeColorPressed = System.Drawing.Color.Yellow;
        this.cmdYesX.ImageDefault = null;
        this.cmdYesX.ImageDisabled = null;
        this.cmdYesX.ImageNormal = null;
        this.cmdYesX.ImageOver = null;
        this.cmdYesX.ImagePressed = null;
        this.cmdYesX.Location = new System.Drawing.Point(85, 120);
        this.cmdYesX.Name = "cmdYesX";
        this.cmdYesX.Size = new System.Drawing.Size(77, 24);
        this.cmdYesX.TabIndex = 1;
        this.cmdYesX.Text = "I Agree";
        this.cmdYesX.Click += new System.EventHandler(this.button1_Click);
        // 
        // panel2
        // 
        this.panel2.BackColor = System.Drawing.Color.Transparent;
        this.panel2.Controls.Add(this.labelCarriers);
        this.panel2.Controls.Add(this.labelTerms2);
        this.panel2.Controls.Add(this.lnkTerms);
        this.panel2.Controls.Add(this.lnkBillingTerms);
        this.panel2.Controls.Add(this.progressAnimation1);
        this.panel2.Controls.Add(this.cmdSubmitX);
        this.panel2.Controls.Add(this.label4);
        this.panel2.Controls.Add(this.label3);
        this.panel2.Controls.Add(this.label_exists);
        this.panel2.Controls.Add(this.label1);
        this.panel2.Controls.Add(this.txtNumber);
        this.panel2.Controls.Add(this.txtRegion);
        this.panel2.Controls.Add(this.txtAreaCode);
        this.panel2.Location = new System.Drawing.Point(0, 119);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(346, 152);
        this.panel2.TabIndex = 18;
        this.panel2.Visible = false;
        this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // labelCarriers
        // 
        this.labelCarriers.ForeColor = System.Drawing.Color.Black;
        this.labelCarriers.Location = new System.Drawing.Point(34, 66);
        this.labelCarriers.Name = "labelCarriers";
        this.labelCarriers.Size = new System.Drawing.Size(299, 28);
        this.labelCarriers.TabIndex = 27;
        // 
        // labelTerms2
        // 
        this.labelTerms2.ForeColor = System.Drawing.Color.Black;
        this.labelTerms2.Location = new System.Drawing.Point(34, 100);
        this.labelTerms2.Name = "labelTerms2";
        this.labelTerms2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
        this.labelTerms2.Size = new System.Drawing.Size(310, 40);
        this.labelTerms2.Visible = true;
        this.labelTerms2.TabIndex = 28;
        // 
        // lnkTerms
        // 
        this.lnkTerms.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lnkTerms.LinkColor = System.Drawing.Color.Black;
        this.lnkTerms.AutoSize = true;
        this.lnkTerms.Location = new System.Drawing.Point(86, 138);
        this.lnkTerms.Name = "lnkSignUPURT";
        this.lnkTerms.Size = new System.Drawing.Size(20, 16);
        this.lnkTerms.TabIndex = 15;
        this.lnkTerms.TabStop = true;
        this.lnkTerms.Text = "the Terms of Use";
        this.lnkTerms.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lnkTerms.Visible = true;
        this.lnkTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTerms_LinkClicked);
        // 
        // lnkBillingTerms
        // 
        this.lnkBillingTerms.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lnkBillingTerms.LinkColor = System.Drawing.Color.Black;
        this.lnkBillingTerms.AutoSize = true;
        this.lnkBillingTerms.Location = new System.Drawing.Point(170, 138);
        this.lnkBillingTerms.Name = "lnkSignUPURT";
        this.lnkBillingTerms.Size = new System.Drawing.Size(40, 16);
        this.lnkBillingTerms.TabIndex = 15;
        this.lnkBillingTerms.TabStop = true;
        this.lnkBillingTerms.Text = "and Billing Terms";
        this.lnkBillingTerms.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lnkBillingTerms.Visible = true;
        this.lnkBillingTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBillingTerms_LinkClicked);
        // 
        // progressAnimation1
        // 
        this.progressAnimation1.AnimationSpeed = 100;
        this.progressAnimation1.BackColor = System.Drawing.Color.Transparent;
        this.progressAnimation1.Gap = 2;
        this.progressAnimation1.ItemActive = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
        this.progressAnimation1.ItemBorderColor = System.Drawing.Color.Black;
        this.progressAnimation1.ItemBorderWidth = 1;
        this.progressAnimation1.ItemInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        this.progressAnimation1.ItemShape = IxsaLin.ProgressAnimation.ItemShapeEnum.Circle;
        this.progressAnimation1.Location = new System.Drawing.Point(256, 36);
        this.progressAnimation1.Name = "progressAnimation1";
        this.progressAnimation1.NumberOfItems = 6;
        this.progressAnimation1.Size = new System.Drawing.Size(60, 15);
        this.progressAnimation1.TabIndex = 26;
        this.progressAnimation1.Visible = false;
        // 
        // cmdSubmitX
        // 
        this.cmdSubmitX.BackColor = System.Drawing.Color.Transparent;
        this.cmdSubmitX.BackColorDisabled = System.Drawing.Color.Transparent;
        this.cmdSubmitX.BackColorOver = System.Drawing.Color.DarkBlue;
        this.cmdSubmitX.BackColorPressed = System.Drawing.Color.Blue;
        this.cmdSubmitX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.cmdSubmitX.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.cmdSubmitX.ForeColorOver = System.Drawing.Color.LightYellow;
        this.cmdSubmitX.ForeColorPressed = System.Drawing.Color.Yellow;
        this.cmdSubmitX.ImageDefault = null;
        this.cmdSubmitX.ImageDisabled = null;
        this.cmdSubmitX.ImageNormal = null;
        this.cmdSubmitX.ImageOver = null;
        this.cmdSubmitX.ImagePressed = null;
        this.cmdSubmitX.Location = new System.Drawing.Point(252, 30);
        this.cmdSubmitX.Name = "cmdSubmitX";
        this.cmdSubmitX.Size = new System.Drawing.Size(77, 24);
        this.cmdSubmitX.TabIndex = 18;
        this.cmdSubmitX.Text = "Next";
        this.cmdSubmitX.Click += new System.EventHandler(this.cmdSubmit_Click);
        // 
        // label4
        // 
        this.label4.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.Location = new System.Drawing.Point(183, 37);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(9, 12);
        this.label4.TabIndex = 24;
        this.label4.Text = "-";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label3
        // 
        this.label3.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.Location = new System.Drawing.Point(139, 37);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(10, 12);
        this.label3.TabIndex = 23;
        this.label3.Text = "-";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label_exists
        // 
        this.label_exists.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_exists.ForeColor = System.Drawing.Color.Black;
        this.label_exists.Location = new System.Drawing.Point(26, 62);
        this.label_exists.Name = "label_exists";
        this.label_exists.Size = new System.Drawing.Size(208, 30);
        this.label_exists.TabIndex = 17;
        this.label_exists.Visible = false;
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.Black;
        this.label1.Location = new System.Drawing.Point(71, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(205, 12);
        this.label1.TabIndex = 16;
        this.label1.Text = "Please enter Mobile Number:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtNumber
        // 
        this.txtNumber.BackColor = System.Drawing.Color.White;
        this.txtNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtNumber.Location = new System.Drawing.Point(193, 32);
        this.txtNumber.MaxLength = 4;
        this.txtNumber.Name = "txtNumber";
        this.txtNumber.Size = new System.Drawing.Size(48, 21);
        this.txtNumber.TabIndex = 15;
        this.txtNumber.Text = "";
        // 
        // txtRegion
        // 
        this.txtRegion.BackColor = System.Drawing.Color.White;
        this.txtRegion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtRegion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtRegion.Location = new System.Drawing.Point(149, 32);
        this.txtRegion.MaxLength = 3;
        this.txtRegion.Name = "txtRegion";
        this.txtRegion.Size = new System.Drawing.Size(32, 21);
        this.txtRegion.TabIndex = 14;
        this.txtRegion.Text = "";
        this.txtRegion.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRegion_KeyUp);
        // 
        // txtAreaCode
        // 
        this.txtAreaCode.BackColor = System.Drawing.Color.White;
        this.txtAreaCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtAreaCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtAreaCode.Location = new System.Drawing.Point(106, 32);
        this.txtAreaCode.MaxLength = 3;
        this.txtAreaCode.Name = "txtAreaCode";
        this.txtAreaCode.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
        this.txtAreaCode.Size = new System.Drawing.Size(32, 21);
        this.txtAreaCode.TabIndex = 13;
        this.txtAreaCode.Text = "";
        this.txtAreaCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAreaCode_KeyUp);
        // 
        // panel3
        // 
        this.panel3.BackColor = System.Drawing.Color.Transparent;
        this.panel3.Controls.Add(this.progressAnimationPIN);
        this.panel3.Controls.Add(this.button1X);
        this.panel3.Controls.Add(this.lblMessage);
        this.panel3.Controls.Add(this.txttextpincode);
        this.panel3.Controls.Add(this.label6);
        this.panel3.Controls.Add(this.pictureBox2);
        this.panel3.Location = new System.Drawing.Point(0, 119);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(346, 152);
        this.panel3.TabIndex = 19;
        this.panel3.Visible = false;
        this.panel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // progressAnimationPIN
        // 
        this.progressAnimationPIN.AnimationSpeed = 100;
        this.progressAnimationPIN.BackColor = System.Drawing.Color.Transparent;
        this.progressAnimationPIN.Gap = 2;
        this.progressAnimationPIN.ItemActive = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
        this.progressAnimationPIN.ItemBorderColor = System.Drawing.Color.Black;
        this.progressAnimationPIN.ItemBorderWidth = 1;
        this.progressAnimationPIN.ItemInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        this.progressAnimationPIN.ItemShape = IxsaLin.ProgressAnimation.ItemShapeEnum.Circle;
        this.progressAnimationPIN.Location = new System.Drawing.Point(265, 31);
        this.progressAnimationPIN.Name = "progressAnimationPIN";
        this.progressAnimationPIN.NumberOfItems = 6;
        this.progressAnimationPIN.Size = new System.Drawing.Size(60, 15);
        this.progressAnimationPIN.TabIndex = 27;
        this.progressAnimationPIN.Visible = false;
        // 
        // button1X
        // 
        this.button1X.BackColor = System.Drawing.Color.Transparent;
        this.button1X.BackColorDisabled = System.Drawing.Color.Transparent;
        this.button1X.BackColorOver = System.Drawing.Color.DarkBlue;
        this.button1X.BackColorPressed = System.Drawing.Color.Blue;
        this.button1X.Cursor = System.Windows.Forms.Cursors.Hand;
        this.button1X.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.button1X.ForeColorOver = System.Drawing.Color.LightYellow;
        this.button1X.ForeColorPressed = System.Drawing.Color.Yellow;
        this.button1X.ImageDefault = null;
        this.button1X.ImageDisabled = null;
        this.button1X.ImageNormal = null;
        this.button1X.ImageOver = null;
        this.button1X.ImagePressed = null;
        this.button1X.Location = new System.Drawing.Point(245, 69);
        this.button1X.Name = "button1X";
        this.button1X.Size = new System.Drawing.Size(77, 24);
        this.button1X.TabIndex = 21;
        this.button1X.Text = "Continue";
        this.button1X.Click += new System.EventHandler(this.button1_Click_1);
        // 
        // lblMessage
        // 
        this.lblMessage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
        this.lblMessage.ForeColor = System.Drawing.Color.Black;
        this.lblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.lblMessage.Location = new System.Drawing.Point(25, 64);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new System.Drawing.Size(208, 37);
        this.lblMessage.TabIndex = 20;
        this.lblMessage.Visible = false;
        // 
        // txttextpincode
        // 
        this.txttextpincode.BackColor = System.Drawing.Color.White;
        this.txttextpincode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txttextpincode.Location = new System.Drawing.Point(197, 28);
        this.txttextpincode.MaxLength = 4;
        this.txttextpincode.Name = "txttextpincode";
        this.txttextpincode.Size = new System.Drawing.Size(56, 20);
        this.txttextpincode.TabIndex = 18;
        this.txttextpincode.Text = "";
        // 
        // label6
        // 
        this.label6.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
        this.label6.ForeColor = System.Drawing.Color.Black;
        this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label6.Location = new System.Drawing.Point(39, 30);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(161, 15);
        this.label6.TabIndex = 17;
        this.label6.Text = "Please Enter Pin Code:";
        // 
        // pictureBox2
        // 
        this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
        this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
        this.pictureBox2.Location = new System.Drawing.Point(63, 119);
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new System.Drawing.Size(220, 23);
        this.pictureBox2.TabIndex = 23;
        this.pictureBox2.TabStop = false;
        // 
        // panel4
        // 
        this.panel4.BackColor = System.Drawing.Color.Transparent;
        this.panel4.Controls.Add(this.buttonOKX);
        this.panel4.Controls.Add(this.textBoxlabel1t);
        this.panel4.Location = new System.Drawing.Point(0, 119);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(346, 152);
        this.panel4.TabIndex = 20;
        this.panel4.Visible = false;
        this.panel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // buttonOKX
        // 
        this.buttonOKX.BackColor = System.Drawing.Color.Transparent;
        this.buttonOKX.BackColorDisabled = System.Drawing.Color.Transparent;
        this.buttonOKX.BackColorOver = System.Drawing.Color.DarkBlue;
        this.buttonOKX.BackColorPressed = System.Drawing.Color.Blue;
        this.buttonOKX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.buttonOKX.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.buttonOKX.ForeColorOver = System.Drawing.Color.LightYellow;
        this.buttonOKX.ForeColorPressed = System.Drawing.Color.Yellow;
        this.buttonOKX.ImageDefault = null;
        this.buttonOKX.ImageDisabled = null;
        this.buttonOKX.ImageNormal = null;
        this.buttonOKX.ImageOver = null;
        this.buttonOKX.ImagePressed = null;
        this.buttonOKX.Location = new System.Drawing.Point(92, 120);
        this.buttonOKX.Name = "buttonOKX";
        this.buttonOKX.Size = new System.Drawing.Size(162, 24);
        this.buttonOKX.TabIndex = 12;
        this.buttonOKX.Text = "Finish Sending My Ringtone";
        this.buttonOKX.Click += new System.EventHandler(this.buttonOKX_Click);
        // 
        // textBoxlabel1t
        // 
        this.textBoxlabel1t.BackColor = System.Drawing.Color.White;
        this.textBoxlabel1t.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.textBoxlabel1t.Location = new System.Drawing.Point(19, 12);
        this.textBoxlabel1t.Multiline = true;
        this.textBoxlabel1t.Name = "textBoxlabel1t";
        this.textBoxlabel1t.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textBoxlabel1t.Size = new System.Drawing.Size(309, 102);
        this.textBoxlabel1t.TabIndex = 11;
        this.textBoxlabel1t.Text = "";
        // 
        // panelBack
        // 
        this.panelBack.BackColor = System.Drawing.Color.Transparent;
        this.panelBack.Controls.Add(this.panel5);
        this.panelBack.Controls.Add(this.pictureBoxSendingToPhone);
        this.panelBack.Controls.Add(this.panel4);
        this.panelBack.Controls.Add(this.pictureButtonClose);
        this.panelBack.Controls.Add(this.panel3);
        this.panelBack.Controls.Add(this.panel2);
        this.panelBack.Controls.Add(this.labelFooter);
        this.panelBack.Controls.Add(this.panel1);
        this.panelBack.Controls.Add(this.pictureBoxRegistration);
        this.panelBack.Controls.Add(this.pictureBoxTerms);
        this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBack.Location = new System.Drawing.Point(0, 0);
        this.panelBack.Name = "panelBack";
        this.panelBack.Size = new System.Drawing.Size(346, 307);
        this.panelBack.TabIndex = 21;
        this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // panel5
        // 
        this.panel5.Controls.Add(this.buttonOKX2);
        this.panel5.Controls.Add(this.linkLabelACC);
        this.panel5.Controls.Add(this.label8);
        this.panel5.Controls.Add(this.label9);
        this.panel5.Controls.Add(this.linkLabelCS);
        this.panel5.Controls.Add(this.label5);
        this.panel5.Controls.Add(this.label7);
        this.panel5.Controls.Add(this.label2);
        this.panel5.Controls.Add(this.progressAnimationUP);
        this.panel5.Controls.Add(this.labelMsgSending);
        this.panel5.Location = new System.Drawing.Point(0, 119);
        this.panel5.Name = "panel5";
        this.panel5.Size = new System.Drawing.Size(346, 152);
        this.panel5.TabIndex = 24;
        this.panel5.Visible = false;
        this.panel5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panel5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // buttonOKX2
        // 
        this.buttonOKX2.BackColor = System.Drawing.Color.Transparent;
        this.buttonOKX2.BackColorDisabled = System.Drawing.Color.Transparent;
        this.buttonOKX2.BackColorOver = System.Drawing.Color.DarkBlue;
        this.buttonOKX2.BackColorPressed = System.Drawing.Color.Blue;
        this.buttonOKX2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.buttonOKX2.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.buttonOKX2.ForeColorOver = System.Drawing.Color.LightYellow;
        this.buttonOKX2.ForeColorPressed = System.Drawing.Color.Yellow;
        this.buttonOKX2.ImageDefault = null;
        this.buttonOKX2.ImageDisabled = null;
        this.buttonOKX2.ImageNormal = null;
        this.buttonOKX2.ImageOver = null;
        this.buttonOKX2.ImagePressed = null;
        this.buttonOKX2.Location = new System.Drawing.Point(146, 125);
        this.buttonOKX2.Name = "buttonOKX2";
        this.buttonOKX2.Size = new System.Drawing.Size(55, 24);
        this.buttonOKX2.TabIndex = 36;
        this.buttonOKX2.Text = "OK";
        this.buttonOKX2.Click += new System.EventHandler(this.buttonOKX2_Click);
        // 
        // linkLabelACC
        // 
        this.linkLabelACC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkLabelACC.Location = new System.Drawing.Point(93, 103);
        this.linkLabelACC.Name = "linkLabelACC";
        this.linkLabelACC.Size = new System.Drawing.Size(28, 15);
        this.linkLabelACC.TabIndex = 35;
        this.linkLabelACC.TabStop = true;
        this.linkLabelACC.Text = "here";
        this.linkLabelACC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.linkLabelACC.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelACC_LinkClicked);
        // 
        // label8
        // 
        this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label8.Location = new System.Drawing.Point(120, 104);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(138, 14);
        this.label8.TabIndex = 34;
        this.label8.Text = "to go to MY ACCOUNT";
        // 
        // label9
        // 
        this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label9.Location = new System.Drawing.Point(62, 104);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(37, 14);
        this.label9.TabIndex = 33;
        this.label9.Text = "Click";
        // 
        // linkLabelCS
        // 
        this.linkLabelCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkLabelCS.Location = new System.Drawing.Point(93, 86);
        this.linkLabelCS.Name = "linkLabelCS";
        this.linkLabelCS.Size = new System.Drawing.Size(28, 15);
        this.linkLabelCS.TabIndex = 32;
        this.linkLabelCS.TabStop = true;
        this.linkLabelCS.Text = "here";
        this.linkLabelCS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.linkLabelCS.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCS_LinkClicked);
        // 
        // label5
        // 
        this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label5.Location = new System.Drawing.Point(120, 87);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(165, 14);
        this.label5.TabIndex = 31;
        this.label5.Text = "to go to the SUPPORT PAGE";
        // 
        // label7
        // 
        this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label7.Location = new System.Drawing.Point(62, 87);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(37, 14);
        this.label7.TabIndex = 30;
        this.label7.Text = "Click";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(112, 70);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(122, 16);
        this.label2.TabIndex = 29;
        this.label2.Text = "HAVING TROUBLES?";
        // 
        // progressAnimationUP
        // 
        this.progressAnimationUP.AnimationSpeed = 50;
        this.progressAnimationUP.BackColor = System.Drawing.Color.Transparent;
        this.progressAnimationUP.Gap = 2;
        this.progressAnimationUP.ItemActive = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
        this.progressAnimationUP.ItemBorderColor = System.Drawing.Color.Black;
        this.progressAnimationUP.ItemBorderWidth = 1;
        this.progressAnimationUP.ItemInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        this.progressAnimationUP.ItemShape = IxsaLin.ProgressAnimation.ItemShapeEnum.Circle;
        this.progressAnimationUP.Location = new System.Drawing.Point(123, 49);
        this.progressAnimationUP.Name = "progressAnimationUP";
        this.progressAnimationUP.NumberOfItems = 10;
        this.progressAnimationUP.Size = new System.Drawing.Size(100, 15);
        this.progressAnimationUP.TabIndex = 28;
        this.progressAnimationUP.Visible = false;
        // 
        // labelMsgSending
        // 
        this.labelMsgSending.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelMsgSending.ForeColor = System.Drawing.Color.Black;
        this.labelMsgSending.Location = new System.Drawing.Point(22, 12);
        this.labelMsgSending.Name = "labelMsgSending";
        this.labelMsgSending.Size = new System.Drawing.Size(304, 29);
        this.labelMsgSending.TabIndex = 27;
        this.labelMsgSending.Visible = false;
        // 
        // pictureBoxSendingToPhone
        // 
        this.pictureBoxSendingToPhone.BackColor = System.Drawing.Color.Transparent;
        this.pictureBoxSendingToPhone.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSendingToPhone.Image")));
        this.pictureBoxSendingToPhone.Location = new System.Drawing.Point(19, 88);
        this.pictureBoxSendingToPhone.Name = "pictureBoxSendingToPhone";
        this.pictureBoxSendingToPhone.Size = new System.Drawing.Size(160, 22);
        this.pictureBoxSendingToPhone.TabIndex = 23;
        this.pictureBoxSendingToPhone.TabStop = false;
        this.pictureBoxSendingToPhone.Visible = false;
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
        this.pictureButtonClose.Location = new System.Drawing.Point(327, 7);
        this.pictureButtonClose.Name = "pictureButtonClose";
        this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
        this.pictureButtonClose.TabIndex = 20;
        this.pictureButtonClose.TabStop = false;
        this.pictureButtonClose.Text = "x";
        this.pictureButtonClose.Click += new System.EventHandler(this.pictureButtonClose_Click);
        // 
        // pictureBoxRegistration
        // 
        this.pictureBoxRegistration.BackColor = System.Drawing.Color.Transparent;
        this.pictureBoxRegistration.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRegistration.Image")));
        this.pictureBoxRegistration.Location = new System.Drawing.Point(19, 88);
        this.pictureBoxRegistration.Name = "pictureBoxRegistration";
        this.pictureBoxRegistration.Size = new System.Drawing.Size(103, 22);
        this.pictureBoxRegistration.TabIndex = 22;
        this.pictureBoxRegistration.TabStop = false;
        this.pictureBoxRegistration.Visible = false;
        // 
        // pictureBoxTerms
        // 
        this.pictureBoxTerms.BackColor = System.Drawing.Color.Transparent;
        this.pictureBoxTerms.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTerms.Image")));
        this.pictureBoxTerms.Location = new System.Drawing.Point(19, 88);
        this.pictureBoxTerms.Name = "pictureBoxTerms";
        this.pictureBoxTerms.Size = new System.Drawing.Size(188, 22);
        this.pictureBoxTerms.TabIndex = 22;
        this.pictureBoxTerms.TabStop = false;
        this.pictureBoxTerms.Visible = false;
        // 
        // Terms
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.Color.Lime;
        this.ClientSize = new System.Drawing.Size(346, 307);
        this.Controls.Add(this.panelBack);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.Name = "Terms";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Terms and Conditions";
        this.TransparencyKey = System.Drawing.Color.Lime;
        this.Load += new System.EventHandler(this.Terms_Load);
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        this.panelBack.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.ResumeLayout(false);

    }
	#endregion

	/// <summary>
	/// Fills the terms, carriers and second terms text from settings before the first page is
	/// displayed, so the text is present when its panel becomes visible.
	/// </summary>
	private void Terms_Load(object sender, System.EventArgs e)
	{
		textBoxTerms.Text = RRHelpers.StaticHelpers.GetSettingsString("TermsAndConditions");
		labelCarriers.Text = RRHelpers.StaticHelpers.GetSettingsString("CarriersSupported");
        labelTerms2.Text = RRHelpers.StaticHelpers.GetSettingsString("Terms2");
		CenterToScreen();
		DisplayCurrentPage();
	}

	/// <summary>
	/// The "I Agree" button moves from the terms page to the mobile number page.
	/// </summary>
	private void button1_Click(object sender, System.EventArgs e)
	{
		DisplayNextPage();
	}

	private void cmdNo_Click(object sender, System.EventArgs e)
	{		
			Close();
	}
	
	private void textthankyou_Closed(System.ComponentModel.CancelEventArgs c)
	{		
	}


	/// <summary>
	/// Builds the number from the three boxes and validates it in order: repeat of a rejected
	/// number, length, then digits. Only then does it start the asynchronous registration call.
	/// </summary>
	private void cmdSubmit_Click(object sender, System.EventArgs e)
	{		
		// Blocks a resubmit of the same digits after WSCallFinished or SetResult has set returner
		// for that number; any different number passes through.
		if (returner == true & CellPhoneNumber == txtAreaCode.Text + txtRegion.Text + txtNumber.Text)
		{			
			label_exists.Text = "Please try a different Mobile Number.";
			label_exists.Visible = true;
			return;
		}

		CellPhoneNumber = txtAreaCode.Text + txtRegion.Text + txtNumber.Text;

        // The boxes allow 3, 3 and 4 characters, so "555"+"12"+"4567" gives nine characters and is
        // stopped here.
        if (CellPhoneNumber.Length < 10)
        {
            label_exists.Text = "Please enter all 10 digits.";
            label_exists.Visible = true;
            return;
        }

		// The pattern is unanchored, but once the joined text has ten characters this requires all
		// ten to be digits; "555123456x" fails here.
		string sRegExOne = "[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]";
		Regex r = new Regex(sRegExOne);
		
		if (r.IsMatch(CellPhoneNumber) == false)
		{
			label_exists.Text = "Please enter all 10 digit numbers.";
			label_exists.Visible = true;
			return;
		}

		// Refresh paints the message and the disabled Next button before the call starts, and
		// disabling Next keeps the user from starting a second call while this one runs.
		label_exists.Text = "Connecting to Server and Sending Pin Code...";
		label_exists.Visible = true;
		cmdSubmitX.Enabled = false;
		Refresh();

		// Connect to the Webservice
		ExecuteWebServiceCall();
	}

	/// <summary>
	/// Runs on the UI thread through SetResult and maps the service's status strings to messages,
	/// re-enabling Next each time. "Catch PinMessage" is the one failure that does not set
	/// returner, so the same number may be retried.
	/// </summary>
	private void WSCallFinished()
	{
		if (returner_textpincode == "In-Valid Mobile Number")
		{
			label_exists.Text = "We were unable to process that Mobile Number.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			returner = true;
			return;
		}

		if (returner_textpincode == "Over Limit")
		{
			label_exists.Text = "We are unable to charge your Mobile Account.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			returner = true;
			return;
		}

		if (returner_textpincode == "Already Subscribed")
		{
			label_exists.Text = "You are already subscribed to this service.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			returner = true;
			return;
		}

		if (returner_textpincode == "Catch PinMessage")

		{
			label_exists.Text = "There was a problem sending your Pin Message.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			return;
		}

		if (returner_textpincode == "Catch")
		{
			label_exists.Text = "There has been an error, please close program.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			returner = true;
			return;
		}

		// Any reply that is not a known status string is taken as the PIN, and the number is kept
		// in MobileNumber for the purchase call.
		TextPinCode = returner_textpincode;
		MobileNumber = CellPhoneNumber;
		DisplayNextPage();
	}

	/// <summary>
	/// Moves focus on once three characters are typed, so the number can be entered without tabbing
	/// between boxes.
	/// </summary>
	private void txtAreaCode_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (txtAreaCode.Text.Length == 3)
		{
			txtRegion.Focus();
		}
	}
	private void txtRegion_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (txtRegion.Text.Length == 3)
		{
			txtNumber.Focus();
		}
	}
	/// <summary>
	/// The entry is trimmed and must equal the service's PIN exactly. Only on a match is Continue
	/// disabled and the purchase call started.
	/// </summary>
	private void button1_Click_1(object sender, System.EventArgs e)
	{
		if (TextPinCode != txttextpincode.Text.Trim())
		{
			lblMessage.Text = "Incorrect pin code. Please try entering pin code again.";
			lblMessage.Visible = true;
			return;
		}

		lblMessage.Text = "Please hold while we complete your registration...";
		lblMessage.Visible = true;
		button1X.Enabled = false;
		Refresh();
		
		ExecuteWebServiceCallPIN();
	}

	/// <summary>
	/// Writes the number to the Visual Basic per-user settings store under the application's name,
	/// and keeps the password in UserSettings for the later upload.
	/// </summary>
	private void SaveSettings(string password)
	{
		Interaction.SaveSetting("Ringtone Ripper", "Settings", "cellphonenumber", MobileNumber);

		UserSettings.pwd = password;
	}

	private void lnkTerms_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("http://www.vendor.example/terms.aspx");
	}

	private void lnkBillingTerms_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		Process.Start("http://www.vendor.example");
    }

#region PageState
	/// <summary>
	/// Exactly one panel matches the current page. All three header images sit at the same spot, so
	/// at most one of them shows.
	/// </summary>
	private void DisplayCurrentPage()
	{
		panel1.Visible = (m_CurrentPage == PagesEnum.PageTerms);
		panel2.Visible = (m_CurrentPage == PagesEnum.PageMobileNumber);
		panel3.Visible = (m_CurrentPage == PagesEnum.PagePinCode);
		panel4.Visible = (m_CurrentPage == PagesEnum.PageThankYou);
        panel5.Visible = (m_CurrentPage == PagesEnum.PageSendingToPhone);

		pictureBoxTerms.Visible = panel1.Visible;
		// The registration image covers pages 2 to 4. For example, on the PIN page neither panel1
		// nor panel5 is visible, so only this image shows.
		pictureBoxRegistration.Visible = (!panel1.Visible && !panel5.Visible);
        pictureBoxSendingToPhone.Visible = panel5.Visible;        

        // Reaching the sending page here always starts the upload, whether the page came from
        // StartPage or from DisplayNextPage.
        if (m_CurrentPage == PagesEnum.PageSendingToPhone)
        {
            InitiateSendToPhone();
        }
	}


	/// <summary>
	/// Advances one step in PagesEnum order and redisplays the page.
	/// </summary>
	private void DisplayNextPage()
	{		
		switch (m_CurrentPage)
		{
			case PagesEnum.PageTerms:
				m_CurrentPage = PagesEnum.PageMobileNumber;
				break;

			case PagesEnum.PageMobileNumber:
				m_CurrentPage = PagesEnum.PagePinCode;
				break;

			case PagesEnum.PagePinCode:
				m_CurrentPage = PagesEnum.PageThankYou;
				break;

             case PagesEnum.PageThankYou:
				m_CurrentPage = PagesEnum.PageSendingToPhone;
				break;

            // The last page is terminal. Calling this again only redisplays it, which through
            // DisplayCurrentPage starts another upload.
            case PagesEnum.PageSendingToPhone:
                break;
		}

		DisplayCurrentPage();
	}
#endregion

	/// <summary>
	/// Drag state shared by every panel's mouse handlers, so the borderless form can be moved by
	/// dragging any of its panels.
	/// </summary>
	bool panelBack_mouseDownFlag;
	Point panelBack_ptStart;
	private void panelBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			panelBack_mouseDownFlag = true;
			panelBack_ptStart.X = e.X;
			panelBack_ptStart.Y = e.Y;
			Cursor = Cursors.SizeAll;
		}

	
	}

	private void panelBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			panelBack_mouseDownFlag = false;
			Cursor = Cursors.Default;
		}
	}

	private void panelBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (panelBack_mouseDownFlag)
		{
			// e.X is relative to the panel, which moves with the form, so the grab point stays
			// under the cursor. Pressing at (10,10) and moving to (15,12) shifts the form 5 right
			// and 2 down.
			Left += e.X - panelBack_ptStart.X;
			Top += e.Y - panelBack_ptStart.Y;
		}
	}

	private void pictureButtonClose_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Returns false with no message for an empty ID, and with an error box when the resource file,
	/// Skins.xml, the named skin or its registration data cannot be used. Each step needs the
	/// previous one's object.
	/// </summary>
	public bool LoadFormSkin(string SkinID)
	{
		if (SkinID == "")
		{
			return false;
		}

		ResourceRetriever resRet = null;
		try
		{
			resRet = new ResourceRetriever(StaticHelpers.GetSkinResourceFileWithPath());
		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		if (resRet == null)
		{
			return false;
		}

		XmlDocument xmlRes = null;
		try
		{
			xmlRes = resRet.LoadXML("Skins.xml");
		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		if (xmlRes == null)
		{
			return false;
		}

		SkinHelper sh = new SkinHelper(xmlRes);

		if (!sh.LoadRegistrationForm(SkinID))
		{
			MessageBox.Show("Unable to load selected skin!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		if (!sh.Skin.RegistrationForm.IsValid())
		{
			MessageBox.Show("Invalid or missing data for Registration Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}


		try
		{
			// These run in sequence inside one try, so an exception stops the remaining
			// assignments, leaves the controls styled so far, and returns false.
			SkinAssignHelper.AssignBGPicToPanel(this.panelBack, sh.Skin.RegistrationForm, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.pictureButtonClose, sh.Skin.RegistrationForm.CloseButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonOKX, sh.Skin.RegistrationForm.FinishSendButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.cmdYesX, sh.Skin.RegistrationForm.AgreeButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.button1X, sh.Skin.RegistrationForm.ContinueButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.cmdNoX, sh.Skin.RegistrationForm.DisagreeButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.cmdSubmitX, sh.Skin.RegistrationForm.NextButton, resRet);
			SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.buttonOKX2, sh.Skin.RegistrationForm.OKButton, resRet);
            
			SkinAssignHelper.AssigBaseTextBoxToTextBox(this.textBoxlabel1t, sh.Skin.RegistrationForm.TextBox, resRet);
			SkinAssignHelper.AssigBaseTextBoxToTextBox(this.textBoxTerms, sh.Skin.RegistrationForm.TextBox, resRet);
			

			SkinAssignHelper.AssignBaseLinkSkinToLinkLabelOb(this.linkLabelCS, sh.Skin.RegistrationForm.Link, resRet);
			SkinAssignHelper.AssignBaseLinkSkinToLinkLabelOb(this.linkLabelACC, sh.Skin.RegistrationForm.Link, resRet);

		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
		
		return true;
	}


	/// <summary>
	/// Callbacks run off the UI thread, so this re-invokes SetMessageText through label_exists when
	/// InvokeRequired; on the UI thread it calls it directly. The other *Proc methods follow the
	/// same pattern.
	/// </summary>
	private void SetMessageTextProc(string Text)
	{
		System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)label_exists;
		if (i.InvokeRequired)
		{
			SetString d = new SetString(SetMessageText);
			try
			{
				i.Invoke(d, new Object[] {Text});
			}
			catch
			{}
			return;
		}
		else
		{
			SetMessageText(Text);
		}
	}

	private void SetMessageText(string Text)
	{
		label_exists.Visible = true;
		label_exists.Text = Text;
	}

	private void SetResultProc(string Text)
	{
		System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)label_exists;
		if (i.InvokeRequired)
		{
			SetString d = new SetString(SetResult);
			try
			{
				i.Invoke(d, new Object[] {Text});
			}
			catch
			{}
			return;
		}
		else
		{
			SetResult(Text);
		}
	}

	/// <summary>
	/// Stops the spinner, then either handles the "#ERROR#" marker set by the callback on an
	/// exception or passes the service's reply on to WSCallFinished.
	/// </summary>
	private void SetResult(string Result)
	{
		progressAnimation1.Visible = false;
		progressAnimation1.StopAnimation();

		if (Result == "#ERROR#")
		{
			label_exists.Text = "There has been an error, please close program.";
			label_exists.Visible = true;
			cmdSubmitX.Enabled = true;
			this.returner = true;
			return;
		}

		returner_textpincode = Result;
		WSCallFinished();
	}

	/// <summary>
	/// Starts the spinner and message, then returns at once. The result arrives later through
	/// WSRegistrationDoneCallbackEX.
	/// </summary>
	private void ExecuteWebServiceCall()
	{
		progressAnimation1.Visible = true;
		progressAnimation1.ResetAnimation();
		progressAnimation1.StartAnimation();

		SetMessageTextProc("CHECK YOUR PHONE NOW!\nWe're sending your pin...");

		AsyncCallback callback = new AsyncCallback(WSRegistrationDoneCallbackEX);
		m_wsRR.BeginRegisterUser_WebSrvc(CellPhoneNumber, callback, m_wsRR);
	}

	/// <summary>
	/// Runs when the async call completes. End rethrows a call failure, which is turned into the
	/// "#ERROR#" marker so SetResult can tell it apart from service status strings.
	/// </summary>
	public void WSRegistrationDoneCallbackEX(IAsyncResult arResult)
	{
		string Result = string.Empty;
		try
		{
			CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rs = (CS_Ringtone_Ripper.RipperSrvc.RipperRegistration)arResult.AsyncState;

			Result = rs.EndRegisterUser_WebSrvc(arResult);
			SetMessageTextProc("Verification done.");
		}
		catch (Exception ex)
		{
			SetMessageTextProc("ERROR: " + ex.Message);
			Result = "#ERROR#";
		}

		SetResultProc(Result);
	}

	
	private void linkLabelCS_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		try
		{
			string sURL = StaticHelpers.GetSettingsString("SupportURLSendToPhone");

            Process.Start(sURL);
		}
		catch
		{}
	}


    #region Send to Phone

    /// <summary>
    /// When UploadProvider is 1 the form closes without uploading; any other value starts the
    /// upload.
    /// </summary>
    protected void InitiateSendToPhone()
    {
        if (UserSettings.UploadProvider == 1)
        {
            // Skip "SendToPhone" and just close
            Close();
        }
        else
        {
            ExecuteWebServiceCallUP(false);
        }
    }

    private void SetMessageTextProcUP(string Text)
    {
        System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)labelMsgSending;
        if (i.InvokeRequired)
        {
            SetString d = new SetString(SetMessageTextUP);
            try
            {
                i.Invoke(d, new Object[] {Text});
            }
            catch
            {}
            return;
        }
        else
        {
            SetMessageTextUP(Text);
        }
    }

    private void SetMessageTextUP(string Text)
    {
        labelMsgSending.Visible = true;
        labelMsgSending.Text = Text;
    }

    private delegate void SetInt(int RRResult);
    private void SetResultProcUP(int RRResult)
    {
        System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)labelMsgSending;
        if (i.InvokeRequired)
        {
            SetInt d = new SetInt(SetResultUP);
            try
            {
                i.Invoke(d, new Object[] {RRResult});
            }
            catch
            {}
            return;
        }
        else
        {
            SetResultUP(RRResult);
        }
    }

    /// <summary>
    /// Re-enables OK and sets Cancel first, so every path except a successful upload leaves
    /// DialogResult as Cancel; success sets OK and closes the form.
    /// </summary>
    private void SetResultUP(int RRResult)
    {
        buttonOKX2.Enabled = true;
        progressAnimationUP.Visible = false;

        progressAnimationUP.StopAnimation();

        DialogResult = DialogResult.Cancel;

        // Any positive code counts as failure, including the 1 the callback uses for an exception;
        // 0 and below count as success.
        if (RRResult > 0)
        {
            SetMessageTextProcUP("An unknown error has occured while attempting to upload your ringtone.");
            if (MessageBoxX != null)
            {
                MessageBoxX.Show("An unknown error has occured while attempting to upload your ringtone.", "Ringtone Ripper");
            }
            else
            {
                MessageBox.Show("An unknown error has occured while attempting to upload your ringtone.", "Ringtone Ripper");
            }
            return;
        }

        SetMessageTextProcUP("CHECK YOUR PHONE NOW!\nYour ringtone has been sent to your Phone.");
        if (MessageBoxX != null)
        {
            MessageBoxX.Show("CHECK YOUR PHONE NOW!\nYour ringtone has been sent to your Phone.", "Ringtone Ripper");
        }
        else
        {
            MessageBox.Show("CHECK YOUR PHONE NOW!\nYour ringtone has been sent to your Phone.", "Ringtone Ripper");
        }
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Reads the whole file into memory, then starts the asynchronous upload with the stored number
    /// and password. A read failure or an exception from the Begin call restores the button and
    /// spinner and stops.
    /// </summary>
    private void ExecuteWebServiceCallUP(bool bOverWrite)
    {
        buttonOKX2.Enabled = false;

        progressAnimationUP.Visible = true;
        progressAnimationUP.ResetAnimation();
        progressAnimationUP.StartAnimation();

        SetMessageTextProcUP("CHECK YOUR PHONE NOW!\nWe're sending your Ringtone...");

        //read ringtone
        byte[] FileStreamBuffer = null;
        FileInfo fi = null;

        try
        {
            Stream RingToneStream = File.OpenRead(_RingToneName);
            fi = new FileInfo(_RingToneName);

            FileStreamBuffer = new byte[RingToneStream.Length];
            RingToneStream.Read(FileStreamBuffer, 0, (int)RingToneStream.Length);
            RingToneStream.Close();
        }
        catch
        {
            SetMessageTextProcUP("ERROR:\nUnable to read Ringtone file");
            buttonOKX2.Enabled = true;
            progressAnimationUP.Visible = false;
            progressAnimationUP.StopAnimation();

            return;
        }

        // Removes spaces, commas, hyphens, underscores and apostrophes from the name only, keeping
        // the extension: "My Song - v2_a's.mp3" becomes "MySongv2as.mp3".
        string FName = fi.Name.Replace(" ", "").Replace(",", "").Replace("-", "").Replace("_", "").Replace("\'", "");
        string CellN = UserSettings.CellPhoneNumber;
        string Passwd = UserSettings.pwd;

        try
        {
            AsyncCallback callback = new AsyncCallback(WSRegistrationDoneCallbackEXUP);
            m_wsRR.BeginUploadFile(CellN, Passwd, FName, FileStreamBuffer, callback, m_wsRR);
        }
        catch (Exception ex)
        {
            SetMessageTextProcUP("ERROR:\n" + ex.Message);
            buttonOKX2.Enabled = true;
            progressAnimationUP.Visible = false;
            progressAnimationUP.StopAnimation();
        }
    }

    /// <summary>
    /// Any exception from EndUploadFile is reported as result code 1, which SetResultUP treats as a
    /// failure.
    /// </summary>
    public void WSRegistrationDoneCallbackEXUP(IAsyncResult arResult)
    {
        int Result = 0;
        try
        {
            CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rs = (CS_Ringtone_Ripper.RipperSrvc.RipperRegistration)arResult.AsyncState;

            Result = rs.EndUploadFile(arResult);
        }
        catch (Exception)
        {
            Result = 1;
        }

        SetResultProcUP(Result);
    }

    #endregion

    #region Pin code

		private void SetMessageTextProcPIN(string Text)
		{
			System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)lblMessage;
			if (i.InvokeRequired)
			{
				SetString d = new SetString(SetMessageTextPIN);
				try
				{
					i.Invoke(d, new Object[] {Text});
				}
				catch
				{}
				return;
			}
			else
			{
				SetMessageTextPIN(Text);
			}
		}

		private void SetMessageTextPIN(string Text)
		{
			lblMessage.Visible = true;
			lblMessage.Text = Text;
		}

		private void SetResultProcPIN(string Text)
		{
			System.ComponentModel.ISynchronizeInvoke i = (System.ComponentModel.ISynchronizeInvoke)lblMessage;
			if (i.InvokeRequired)
			{
				SetString d = new SetString(SetResultPIN);
				try
				{
					i.Invoke(d, new Object[] {Text});
				}
				catch
				{}
				return;
			}
			else
			{
				SetResultPIN(Text);
			}
		}

		/// <summary>
		/// Treats the "#ERROR#" marker and two service status strings as failures; only "Catch
		/// Password" also sets returner.
		/// </summary>
		private void SetResultPIN(string Result)
		{
			progressAnimationPIN.Visible = false;
			progressAnimationPIN.StopAnimation();

			if (Result == "#ERROR#")
			{
				lblMessage.Text = "There has been an error, please close program.";
				lblMessage.Visible = true;
				return;
			}
			
			string Results = Result;

			if (Results == "Error Running Billing")
			{
				lblMessage.Text = "There has been an error, please close program";
				lblMessage.Visible = true;
				return;
			}

			if (Results == "Catch Password")
			{
				lblMessage.Text = "There has been an error, please close program";
				lblMessage.Visible = true;
				this.returner = true;
				return;
			}

            // Any other reply is the password: it is saved, put into the thank-you text through
            // Label1t, and the wizard moves on.
            SaveSettings(Results);
			Label1t = Results;
			DisplayNextPage();
		}

		/// <summary>
		/// Sends the number and PIN that WSCallFinished stored; the reply comes back through
		/// WSRegistrationDoneCallbackPIN.
		/// </summary>
		private void ExecuteWebServiceCallPIN()
		{
            progressAnimationPIN.Visible = true;
            progressAnimationPIN.ResetAnimation();
            progressAnimationPIN.StartAnimation();

            AsyncCallback callback = new AsyncCallback(WSRegistrationDoneCallbackPIN);
            m_wsRR.BeginCreate_UserPurchase_WebSrvc(this.MobileNumber, this.TextPinCode, callback, m_wsRR);
		}

		public void WSRegistrationDoneCallbackPIN(IAsyncResult arResult)
		{
			string Result = string.Empty;
            try
            {
	            CS_Ringtone_Ripper.RipperSrvc.RipperRegistration rs = (CS_Ringtone_Ripper.RipperSrvc.RipperRegistration)arResult.AsyncState;

	            Result = rs.EndCreate_UserPurchase_WebSrvc(arResult);
	            SetMessageTextProcPIN("Registration complete.");
            }
            catch (Exception ex)
            {
                SetMessageTextProcPIN("ERROR: " + ex.Message);
                Result = "#ERROR#";
            }

			SetResultProcPIN(Result);
		}


        /// <summary>
        /// The OK button on the sending page closes the form with Cancel; only SetResultUP's
        /// success path sets OK.
        /// </summary>
        private void buttonOKX2_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
			Close();
        }

		/// <summary>
		/// Moving from the thank-you page to the sending page starts the upload through
		/// DisplayCurrentPage.
		/// </summary>
		private void buttonOKX_Click(object sender, System.EventArgs e)
		{
			DisplayNextPage();
		}


    #endregion


    /// <summary>
    /// Opens the account address from settings; any failure to read or launch it is ignored.
    /// </summary>
    private void linkLabelACC_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            string sURL = StaticHelpers.GetSettingsString("MyAccountURLSendToPhone");

            Process.Start(sURL);
        }
        catch
        {}
    }

}

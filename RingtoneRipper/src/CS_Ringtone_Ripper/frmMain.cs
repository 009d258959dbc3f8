/*
 * Main window of a borderless, skinned WinForms tool that cuts a section of an MP3 file or CD
 * track into a ringtone file, plays it back and hands it to a registration and send-to-phone
 * dialog. The user's source choice goes through the CurrentSource setter into SetupCurrentSource,
 * which clears the selection. SelectTrack fills the file box and sets the start-time ranges, then
 * sets TrackSelected, which enables the editing controls. Convert runs CreateTone, and on success
 * RingtoneCreated enables Preview and Send. LoadFormSkin applies images from a resource file and
 * records the skin ID, which every child dialog receives. Load has to run after the constructor
 * has built MessageBoxX and the skin popup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using Ringtone_Ripper;
using RRHelpers;
using Media;
using System.Xml;
using RRSkins;
using IxsaLin;
using StaticHelpers = RRHelpers.StaticHelpers;

using Microsoft.Samples.AppUpdater;

namespace CS_Ringtone_Ripper
{
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Skinned message box shared with every child dialog. It is created in
		/// InitializeComponentEX and re-skinned by each successful LoadFormSkin.
		/// </summary>
		public MessageBoxHelper MessageBoxX;
		/// <summary>
		/// ID of the skin last applied successfully. Child dialogs get it for their own
		/// LoadFormSkin, so they match the main form.
		/// </summary>
		private string m_strCurrentSkinID;
		private System.Windows.Forms.ImageList imageListSkins;
		private RRImageListPopup imageSkinsPopup;
		/// <summary>
		/// Skin definitions read from Skins.xml on the first LoadFormSkin only. Their order gives
		/// the thumbnail order in imageListSkins, so a popup index maps back to one entry here.
		/// </summary>
		private ArrayList m_AllSkins = new ArrayList();
		public enum AvailableSources
		{
			CDTRack,
			MP3
		};


		/// <summary>
		/// Starts as CDTRack even though the MP3 radio button and menu item are set checked.
		/// SetupCurrentSource at Load overrides them, so the form opens in CD mode.
		/// </summary>
		private AvailableSources _CurrentSource = AvailableSources.CDTRack;
		private bool	_TrackSelected = false;
		private bool	_RingtoneCreated = false;
		/// <summary>
		/// Full path of the last ringtone written by CreateTone. Preview plays it, and the
		/// registration dialog receives it. It is cleared once a send finishes with OK.
		/// </summary>
		private string	_RingToneName = "";

		internal System.Windows.Forms.TextBox txtFileName;
		/// <summary>
		/// CD-track dialog kept alive after it closes with OK, so CreateTone can still read its
		/// drive and track. It is disposed when replaced or when the source changes.
		/// </summary>
		private frmSelectCDTrack frmSelectTrack;

		internal System.Windows.Forms.OpenFileDialog ofdSelectMP3;
		internal System.Windows.Forms.Timer Timer1;

		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.LinkLabel lnkSignUPURT;
		private System.Windows.Forms.Panel panelBack;

		private PictureButton btnPreviewX;
		private PictureButton btnUploadX;
		private PictureButton btnExitX;
		private PictureButton btnSelectMP3X;
		private PictureButton btnConvertX;
		private TransparentTrackBar transparentTrackBarX;
		private UpDownPicButtonControl dtpStartTimeX;
		private UpDownPicButtonControl ddDurationX;
		private PictureRadioButton rbMP3X;
		private PictureRadioButton rbCDTrackX;
		private PictureButton pictureButtonClose;
		private PictureButton pictureButtonMin;
		private PictureButton buttonChangeTheme;
		private PictureButton buttonFile;
		private PictureButton buttonSettings;
		private PictureButton buttonEdit;
		private PictureButton buttonHelp;
		private RRSpecialMenuProvider rrSpecialMenuProvider1;

		private ContextMenu m_fileMenu;
		private ContextMenu m_settingsMenu;
		private ContextMenu m_editMenu;
		private ContextMenu m_helpMenu;

		private System.Windows.Forms.MenuItem mnuSource;
		private System.Windows.Forms.MenuItem mnuSourceMP3;
		private System.Windows.Forms.MenuItem mnuSourceCDTrack;
		private System.Windows.Forms.MenuItem mnuSelectMP3;
		private System.Windows.Forms.MenuItem mnuSelectCdTrack;
		private System.Windows.Forms.MenuItem MenuItem7;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuSettingSelect2;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem mnuFile3;
		private System.Windows.Forms.MenuItem mnuConvertToTone;
		private System.Windows.Forms.MenuItem mnuPreview;
		private System.Windows.Forms.MenuItem mnuSendToPhone;
		private System.Windows.Forms.MenuItem mnuCheckForUpdates;
		private System.Windows.Forms.MenuItem mnuFile8;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuHelpLink;

		#region Instance Variables - AppUpdater
		public Microsoft.Samples.AppUpdater.AppUpdater AppUpdater1;
		#endregion

		private ContextMenu m_FunStuffMenu;
		/// <summary>
		/// Re-entrancy guard. SetupCurrentSource sets the radio buttons, whose CheckedChanged
		/// handlers set CurrentSource again, and this flag stops that inner call from resetting the
		/// form a second time.
		/// </summary>
		private bool m_SourceChanging;


		#region Instance Variables - moving form
		/// <summary>
		/// True only while the left button is held on the background panel. Only then does
		/// MouseMove drag the window.
		/// </summary>
		bool	panelBack_mouseDownFlag = false;
		/// <summary>
		/// Panel-relative point where the drag began, used as the reference for each move delta.
		/// </summary>
		Point	panelBack_ptStart = new Point(0, 0);
		#endregion

		/// <summary>
		/// InitializeComponentEX must run before Load, because LoadFormSkin and BuildSkinItems use
		/// the MessageBoxX, imageListSkins and imageSkinsPopup it creates.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			InitializeComponentEX();
		}

		#region Dispose, InitializeComponent()
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds Timer1, AppUpdater1 and imageListSkins, because each was
				// constructed with this.components, so they are disposed here together.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.ofdSelectMP3 = new System.Windows.Forms.OpenFileDialog();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.lnkSignUPURT = new System.Windows.Forms.LinkLabel();
			this.panelBack = new System.Windows.Forms.Panel();
			this.buttonHelp = new IxsaLin.PictureButton();
			this.buttonEdit = new IxsaLin.PictureButton();
			this.buttonSettings = new IxsaLin.PictureButton();
			this.buttonFile = new IxsaLin.PictureButton();
			this.buttonChangeTheme = new IxsaLin.PictureButton();
			this.pictureButtonMin = new IxsaLin.PictureButton();
			this.pictureButtonClose = new IxsaLin.PictureButton();
			this.rbCDTrackX = new IxsaLin.PictureRadioButton();
			this.rbMP3X = new IxsaLin.PictureRadioButton();
			this.ddDurationX = new IxsaLin.UpDownPicButtonControl();
			this.dtpStartTimeX = new IxsaLin.UpDownPicButtonControl();
			this.transparentTrackBarX = new IxsaLin.TransparentTrackBar();
			this.btnConvertX = new IxsaLin.PictureButton();
			this.btnSelectMP3X = new IxsaLin.PictureButton();
			this.btnExitX = new IxsaLin.PictureButton();
			this.btnUploadX = new IxsaLin.PictureButton();
			this.btnPreviewX = new IxsaLin.PictureButton();
			this.rrSpecialMenuProvider1 = new IxsaLin.RRSpecialMenuProvider();
			this.mnuSource = new System.Windows.Forms.MenuItem();
			this.mnuSourceMP3 = new System.Windows.Forms.MenuItem();
			this.mnuSourceCDTrack = new System.Windows.Forms.MenuItem();
			this.mnuSelectMP3 = new System.Windows.Forms.MenuItem();
			this.mnuSelectCdTrack = new System.Windows.Forms.MenuItem();
			this.MenuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuSettingSelect2 = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuFile3 = new System.Windows.Forms.MenuItem();
			this.mnuConvertToTone = new System.Windows.Forms.MenuItem();
			this.mnuPreview = new System.Windows.Forms.MenuItem();
			this.mnuSendToPhone = new System.Windows.Forms.MenuItem();
			this.mnuCheckForUpdates = new System.Windows.Forms.MenuItem();
			this.mnuFile8 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.mnuHelpLink = new System.Windows.Forms.MenuItem();
			this.m_fileMenu = new System.Windows.Forms.ContextMenu();
			this.m_settingsMenu = new System.Windows.Forms.ContextMenu();
			this.m_editMenu = new System.Windows.Forms.ContextMenu();
			this.m_helpMenu = new System.Windows.Forms.ContextMenu();
			this.AppUpdater1 = new Microsoft.Samples.AppUpdater.AppUpdater(this.components);
			this.m_FunStuffMenu = new System.Windows.Forms.ContextMenu();
			this.panelBack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AppUpdater1)).BeginInit();
			this.SuspendLayout();
			// 
			// txtFileName
			// 
			this.txtFileName.BackColor = System.Drawing.Color.White;
			this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFileName.ForeColor = System.Drawing.Color.Black;
			this.txtFileName.Location = new System.Drawing.Point(31, 161);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(363, 20);
			this.txtFileName.TabIndex = 0;
			this.txtFileName.Text = "";
			// 
			// ofdSelectMP3
			// 
			this.ofdSelectMP3.DefaultExt = "mp3";
			this.ofdSelectMP3.Filter = "All Audio|*.mp3;*.cda|MP3 Files (*.mp3)|*.mp3|CD Audio Tracks(*.cda)|*.cda";
			// 
			// Timer1
			// 
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// lnkSignUPURT
			// 
			this.lnkSignUPURT.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lnkSignUPURT.AutoSize = true;
			this.lnkSignUPURT.Location = new System.Drawing.Point(195, 322);
			this.lnkSignUPURT.Name = "lnkSignUPURT";
			this.lnkSignUPURT.Size = new System.Drawing.Size(99, 16);
			this.lnkSignUPURT.TabIndex = 15;
			this.lnkSignUPURT.TabStop = true;
			this.lnkSignUPURT.Text = "Click Here for Help";
			this.lnkSignUPURT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkSignUPURT.Visible = false;
			this.lnkSignUPURT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSignUPURT_LinkClicked);
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.Color.Transparent;
			this.panelBack.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.buttonHelp,
																					this.buttonEdit,
																					this.buttonSettings,
																					this.buttonFile,
																					this.buttonChangeTheme,
																					this.pictureButtonMin,
																					this.pictureButtonClose,
																					this.rbCDTrackX,
																					this.rbMP3X,
																					this.ddDurationX,
																					this.dtpStartTimeX,
																					this.transparentTrackBarX,
																					this.btnConvertX,
																					this.btnSelectMP3X,
																					this.btnExitX,
																					this.btnUploadX,
																					this.btnPreviewX,
																					this.lnkSignUPURT,
																					this.txtFileName});
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(552, 370);
			this.panelBack.TabIndex = 1;
			this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
			this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
			this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
			// 
			// buttonHelp
			// 
			this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
			this.buttonHelp.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonHelp.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonHelp.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHelp.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonHelp.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonHelp.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonHelp.ImageDefault = null;
			this.buttonHelp.ImageDisabled = null;
			this.buttonHelp.ImageNormal = null;
			this.buttonHelp.ImageOver = null;
			this.buttonHelp.ImagePressed = null;
			this.buttonHelp.Location = new System.Drawing.Point(262, 103);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(29, 17);
			this.buttonHelp.TabIndex = 28;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = System.Drawing.Color.Transparent;
			this.buttonEdit.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonEdit.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonEdit.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonEdit.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonEdit.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonEdit.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonEdit.ImageDefault = null;
			this.buttonEdit.ImageDisabled = null;
			this.buttonEdit.ImageNormal = null;
			this.buttonEdit.ImageOver = null;
			this.buttonEdit.ImagePressed = null;
			this.buttonEdit.Location = new System.Drawing.Point(58, 103);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(143, 17);
			this.buttonEdit.TabIndex = 27;
			this.buttonEdit.Text = "Other Mobile Entertainment";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonSettings
			// 
			this.buttonSettings.BackColor = System.Drawing.Color.Transparent;
			this.buttonSettings.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonSettings.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonSettings.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonSettings.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSettings.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonSettings.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonSettings.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonSettings.ImageDefault = null;
			this.buttonSettings.ImageDisabled = null;
			this.buttonSettings.ImageNormal = null;
			this.buttonSettings.ImageOver = null;
			this.buttonSettings.ImagePressed = null;
			this.buttonSettings.Location = new System.Drawing.Point(205, 103);
			this.buttonSettings.Name = "buttonSettings";
			this.buttonSettings.Size = new System.Drawing.Size(47, 17);
			this.buttonSettings.TabIndex = 26;
			this.buttonSettings.Text = "Settings";
			this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// buttonFile
			// 
			this.buttonFile.BackColor = System.Drawing.Color.Transparent;
			this.buttonFile.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonFile.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonFile.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonFile.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonFile.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonFile.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonFile.ImageDefault = null;
			this.buttonFile.ImageDisabled = null;
			this.buttonFile.ImageNormal = null;
			this.buttonFile.ImageOver = null;
			this.buttonFile.ImagePressed = null;
			this.buttonFile.Location = new System.Drawing.Point(21, 103);
			this.buttonFile.Name = "buttonFile";
			this.buttonFile.Size = new System.Drawing.Size(25, 17);
			this.buttonFile.TabIndex = 25;
			this.buttonFile.Text = "File";
			this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
			// 
			// buttonChangeTheme
			// 
			this.buttonChangeTheme.BackColor = System.Drawing.Color.Transparent;
			this.buttonChangeTheme.BackColorDisabled = System.Drawing.Color.Transparent;
			this.buttonChangeTheme.BackColorOver = System.Drawing.Color.DarkBlue;
			this.buttonChangeTheme.BackColorPressed = System.Drawing.Color.Blue;
			this.buttonChangeTheme.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonChangeTheme.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonChangeTheme.ForeColorOver = System.Drawing.Color.LightYellow;
			this.buttonChangeTheme.ForeColorPressed = System.Drawing.Color.Yellow;
			this.buttonChangeTheme.ImageDefault = null;
			this.buttonChangeTheme.ImageDisabled = null;
			this.buttonChangeTheme.ImageNormal = null;
			this.buttonChangeTheme.ImageOver = null;
			this.buttonChangeTheme.ImagePressed = null;
			this.buttonChangeTheme.Location = new System.Drawing.Point(445, 103);
			this.buttonChangeTheme.Name = "buttonChangeTheme";
			this.buttonChangeTheme.Size = new System.Drawing.Size(84, 17);
			this.buttonChangeTheme.TabIndex = 24;
			this.buttonChangeTheme.Text = "Change Theme";
			this.buttonChangeTheme.Click += new System.EventHandler(this.buttonChangeTheme_Click);
			// 
			// pictureButtonMin
			// 
			this.pictureButtonMin.BackColor = System.Drawing.Color.Transparent;
			this.pictureButtonMin.BackColorDisabled = System.Drawing.Color.Transparent;
			this.pictureButtonMin.BackColorOver = System.Drawing.Color.DarkBlue;
			this.pictureButtonMin.BackColorPressed = System.Drawing.Color.Blue;
			this.pictureButtonMin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureButtonMin.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.pictureButtonMin.ForeColorOver = System.Drawing.Color.LightYellow;
			this.pictureButtonMin.ForeColorPressed = System.Drawing.Color.Yellow;
			this.pictureButtonMin.ImageDefault = null;
			this.pictureButtonMin.ImageDisabled = null;
			this.pictureButtonMin.ImageNormal = null;
			this.pictureButtonMin.ImageOver = null;
			this.pictureButtonMin.ImagePressed = null;
			this.pictureButtonMin.Location = new System.Drawing.Point(507, 8);
			this.pictureButtonMin.Name = "pictureButtonMin";
			this.pictureButtonMin.Size = new System.Drawing.Size(12, 12);
			this.pictureButtonMin.TabIndex = 21;
			this.pictureButtonMin.TabStop = false;
			this.pictureButtonMin.Text = "_";
			this.pictureButtonMin.Click += new System.EventHandler(this.pictureButtonMin_Click);
			// 
			// pictureButtonClose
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
			this.pictureButtonClose.Location = new System.Drawing.Point(528, 8);
			this.pictureButtonClose.Name = "pictureButtonClose";
			this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
			this.pictureButtonClose.TabIndex = 20;
			this.pictureButtonClose.TabStop = false;
			this.pictureButtonClose.Text = "x";
			this.pictureButtonClose.Click += new System.EventHandler(this.pictureButtonClose_Click);
			// 
			// rbCDTrackX
			// 
			this.rbCDTrackX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbCDTrackX.ImageDisabledChecked = null;
			this.rbCDTrackX.ImageDisabledUnChecked = null;
			this.rbCDTrackX.ImageNormalChecked = null;
			this.rbCDTrackX.ImageNormalUnChecked = null;
			this.rbCDTrackX.ImageOverChecked = null;
			this.rbCDTrackX.ImageOverUnChecked = null;
			this.rbCDTrackX.Location = new System.Drawing.Point(187, 135);
			this.rbCDTrackX.Name = "rbCDTrackX";
			this.rbCDTrackX.Size = new System.Drawing.Size(14, 14);
			this.rbCDTrackX.TabIndex = 4;
			this.rbCDTrackX.CheckedChanged += new System.EventHandler(this.rbCDTrack_CheckedChanged);
			// 
			// rbMP3X
			// 
			this.rbMP3X.Checked = true;
			this.rbMP3X.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbMP3X.ImageDisabledChecked = null;
			this.rbMP3X.ImageDisabledUnChecked = null;
			this.rbMP3X.ImageNormalChecked = null;
			this.rbMP3X.ImageNormalUnChecked = null;
			this.rbMP3X.ImageOverChecked = null;
			this.rbMP3X.ImageOverUnChecked = null;
			this.rbMP3X.Location = new System.Drawing.Point(117, 135);
			this.rbMP3X.Name = "rbMP3X";
			this.rbMP3X.Size = new System.Drawing.Size(14, 14);
			this.rbMP3X.TabIndex = 3;
			this.rbMP3X.TabStop = true;
			this.rbMP3X.CheckedChanged += new System.EventHandler(this.rbMP3_CheckedChanged);
			// 
			// ddDurationX
			// 
			this.ddDurationX.AllowValueRollover = false;
			this.ddDurationX.BackColor = System.Drawing.Color.White;
			this.ddDurationX.BorderColor = System.Drawing.Color.Black;
			this.ddDurationX.ControlType = IxsaLin.ControlTypeEx.DurationControl;
			this.ddDurationX.CurrentValue = 20F;
			this.ddDurationX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ddDurationX.Enabled = false;
			this.ddDurationX.ImageDownArrowOver = null;
			this.ddDurationX.ImageDownArrowPressed = null;
			this.ddDurationX.ImageUpArrowOver = null;
			this.ddDurationX.ImageUpArrowPressed = null;
			this.ddDurationX.ImageUpDownAlign = IxsaLin.UpDownPicButtonControl.UpDownAlignType.Left;
			this.ddDurationX.ImageUpDownDisabled = null;
			this.ddDurationX.ImageUpDownNormal = null;
			this.ddDurationX.Increment = 0.5F;
			this.ddDurationX.Location = new System.Drawing.Point(31, 223);
			this.ddDurationX.MaxValue = 30F;
			this.ddDurationX.MinValue = 0F;
			this.ddDurationX.Name = "ddDurationX";
			this.ddDurationX.Size = new System.Drawing.Size(54, 19);
			this.ddDurationX.TabIndex = 7;
			this.ddDurationX.ValueChanged += new IxsaLin.UpDownPicButtonControl.ValueChangedEventHandler(this.OnDurationValueChanged);
			// 
			// dtpStartTimeX
			// 
			this.dtpStartTimeX.AllowValueRollover = false;
			this.dtpStartTimeX.BackColor = System.Drawing.Color.White;
			this.dtpStartTimeX.BorderColor = System.Drawing.Color.Black;
			this.dtpStartTimeX.ControlType = IxsaLin.ControlTypeEx.TimeControl;
			this.dtpStartTimeX.CurrentValue = 0F;
			this.dtpStartTimeX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dtpStartTimeX.Enabled = false;
			this.dtpStartTimeX.ImageDownArrowOver = null;
			this.dtpStartTimeX.ImageDownArrowPressed = null;
			this.dtpStartTimeX.ImageUpArrowOver = null;
			this.dtpStartTimeX.ImageUpArrowPressed = null;
			this.dtpStartTimeX.ImageUpDownAlign = IxsaLin.UpDownPicButtonControl.UpDownAlignType.Left;
			this.dtpStartTimeX.ImageUpDownDisabled = null;
			this.dtpStartTimeX.ImageUpDownNormal = null;
			this.dtpStartTimeX.Increment = 1F;
			this.dtpStartTimeX.Location = new System.Drawing.Point(31, 194);
			this.dtpStartTimeX.MaxValue = 3600F;
			this.dtpStartTimeX.MinValue = 0F;
			this.dtpStartTimeX.Name = "dtpStartTimeX";
			this.dtpStartTimeX.Size = new System.Drawing.Size(54, 19);
			this.dtpStartTimeX.TabIndex = 5;
			this.dtpStartTimeX.ValueChanged += new IxsaLin.UpDownPicButtonControl.ValueChangedEventHandler(this.OnStartTimeValueChanged);
			// 
			// transparentTrackBarX
			// 
			this.transparentTrackBarX.BarColor = System.Drawing.Color.Green;
			this.transparentTrackBarX.BarColorDisabled = System.Drawing.Color.Transparent;
			this.transparentTrackBarX.ControlCornerStyle = IxsaLin.TransparentTrackBar.CornerStyles.Rounded;
			this.transparentTrackBarX.Enabled = false;
			this.transparentTrackBarX.KnobColor = System.Drawing.Color.LightBlue;
			this.transparentTrackBarX.KnobColorDisabled = System.Drawing.Color.Gray;
			this.transparentTrackBarX.KnobMaximum = 30;
			this.transparentTrackBarX.KnobMinimum = 0;
			this.transparentTrackBarX.KnobValue = 20;
			this.transparentTrackBarX.KnobWidth = 10;
			this.transparentTrackBarX.Location = new System.Drawing.Point(41, 253);
			this.transparentTrackBarX.Maximum = 3600;
			this.transparentTrackBarX.MaximumValueSide = IxsaLin.TransparentTrackBar.MaximumSide.Right;
			this.transparentTrackBarX.Minimum = 0;
			this.transparentTrackBarX.Name = "transparentTrackBarX";
			this.transparentTrackBarX.Size = new System.Drawing.Size(471, 20);
			this.transparentTrackBarX.TabIndex = 19;
			this.transparentTrackBarX.TabStop = false;
			this.transparentTrackBarX.TrackerBorderColor = System.Drawing.Color.White;
			this.transparentTrackBarX.TrackerBorderColorDisabled = System.Drawing.Color.Gray;
			this.transparentTrackBarX.TrackerColor = System.Drawing.Color.LightGreen;
			this.transparentTrackBarX.TrackerColorDisabled = System.Drawing.Color.DarkGray;
			this.transparentTrackBarX.TrackerSize = 100;
			this.transparentTrackBarX.TransparencyBar = 100;
			this.transparentTrackBarX.TransparencyTracker = 100;
			this.transparentTrackBarX.Value = 0;
			this.transparentTrackBarX.ValueChanged += new IxsaLin.TransparentTrackBar.ValueChangedEventHandler(this.OnTrackerValueChanged);
			this.transparentTrackBarX.ValueChangedKnob += new IxsaLin.TransparentTrackBar.ValueChangedEventHandler(this.OnKnobValueChanged);
			// 
			// btnConvertX
			// 
			this.btnConvertX.BackColor = System.Drawing.Color.Transparent;
			this.btnConvertX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnConvertX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnConvertX.BackColorPressed = System.Drawing.Color.Blue;
			this.btnConvertX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConvertX.Enabled = false;
			this.btnConvertX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnConvertX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnConvertX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnConvertX.ImageDefault = null;
			this.btnConvertX.ImageDisabled = null;
			this.btnConvertX.ImageNormal = null;
			this.btnConvertX.ImageOver = null;
			this.btnConvertX.ImagePressed = null;
			this.btnConvertX.Location = new System.Drawing.Point(40, 283);
			this.btnConvertX.Name = "btnConvertX";
			this.btnConvertX.Size = new System.Drawing.Size(119, 30);
			this.btnConvertX.TabIndex = 9;
			this.btnConvertX.Text = "Convert to Tone";
			this.btnConvertX.Click += new System.EventHandler(this.btnConvert_Click);
			// 
			// btnSelectMP3X
			// 
			this.btnSelectMP3X.BackColor = System.Drawing.Color.Transparent;
			this.btnSelectMP3X.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnSelectMP3X.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnSelectMP3X.BackColorPressed = System.Drawing.Color.Blue;
			this.btnSelectMP3X.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelectMP3X.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnSelectMP3X.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnSelectMP3X.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnSelectMP3X.ImageDefault = null;
			this.btnSelectMP3X.ImageDisabled = null;
			this.btnSelectMP3X.ImageNormal = null;
			this.btnSelectMP3X.ImageOver = null;
			this.btnSelectMP3X.ImagePressed = null;
			this.btnSelectMP3X.Location = new System.Drawing.Point(406, 156);
			this.btnSelectMP3X.Name = "btnSelectMP3X";
			this.btnSelectMP3X.Size = new System.Drawing.Size(119, 30);
			this.btnSelectMP3X.TabIndex = 1;
			this.btnSelectMP3X.Text = "Select Audio File";
			this.btnSelectMP3X.Click += new System.EventHandler(this.btnSelectMP3_Click);
			// 
			// btnExitX
			// 
			this.btnExitX.BackColor = System.Drawing.Color.Transparent;
			this.btnExitX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnExitX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnExitX.BackColorPressed = System.Drawing.Color.Blue;
			this.btnExitX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExitX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnExitX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnExitX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnExitX.ImageDefault = null;
			this.btnExitX.ImageDisabled = null;
			this.btnExitX.ImageNormal = null;
			this.btnExitX.ImageOver = null;
			this.btnExitX.ImagePressed = null;
			this.btnExitX.Location = new System.Drawing.Point(441, 283);
			this.btnExitX.Name = "btnExitX";
			this.btnExitX.Size = new System.Drawing.Size(69, 30);
			this.btnExitX.TabIndex = 12;
			this.btnExitX.Text = "Exit";
			this.btnExitX.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnUploadX
			// 
			this.btnUploadX.BackColor = System.Drawing.Color.Transparent;
			this.btnUploadX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnUploadX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnUploadX.BackColorPressed = System.Drawing.Color.Blue;
			this.btnUploadX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUploadX.Enabled = false;
			this.btnUploadX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnUploadX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnUploadX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnUploadX.ImageDefault = null;
			this.btnUploadX.ImageDisabled = null;
			this.btnUploadX.ImageNormal = null;
			this.btnUploadX.ImageOver = null;
			this.btnUploadX.ImagePressed = null;
			this.btnUploadX.Location = new System.Drawing.Point(300, 283);
			this.btnUploadX.Name = "btnUploadX";
			this.btnUploadX.Size = new System.Drawing.Size(119, 30);
			this.btnUploadX.TabIndex = 11;
			this.btnUploadX.Text = "Send To Phone";
			this.btnUploadX.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnPreviewX
			// 
			this.btnPreviewX.BackColor = System.Drawing.Color.Transparent;
			this.btnPreviewX.BackColorDisabled = System.Drawing.Color.Transparent;
			this.btnPreviewX.BackColorOver = System.Drawing.Color.DarkBlue;
			this.btnPreviewX.BackColorPressed = System.Drawing.Color.Blue;
			this.btnPreviewX.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPreviewX.Enabled = false;
			this.btnPreviewX.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.btnPreviewX.ForeColorOver = System.Drawing.Color.LightYellow;
			this.btnPreviewX.ForeColorPressed = System.Drawing.Color.Yellow;
			this.btnPreviewX.ImageDefault = null;
			this.btnPreviewX.ImageDisabled = null;
			this.btnPreviewX.ImageNormal = null;
			this.btnPreviewX.ImageOver = null;
			this.btnPreviewX.ImagePressed = null;
			this.btnPreviewX.Location = new System.Drawing.Point(181, 283);
			this.btnPreviewX.Name = "btnPreviewX";
			this.btnPreviewX.Size = new System.Drawing.Size(97, 30);
			this.btnPreviewX.TabIndex = 10;
			this.btnPreviewX.Text = "Preview";
			this.btnPreviewX.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// rrSpecialMenuProvider1
			// 
			this.rrSpecialMenuProvider1.BackColor = System.Drawing.Color.DarkGray;
			this.rrSpecialMenuProvider1.BorderColorHover = System.Drawing.Color.Transparent;
			this.rrSpecialMenuProvider1.OwnerForm = this;
			this.rrSpecialMenuProvider1.SeparatorColor = System.Drawing.Color.DarkGray;
			this.rrSpecialMenuProvider1.TextColorHover = System.Drawing.Color.White;
			// 
			// mnuSource
			// 
			this.mnuSource.Index = 0;
			this.mnuSource.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuSourceMP3,
																					  this.mnuSourceCDTrack});
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSource, true);
			this.mnuSource.OwnerDraw = true;
			this.mnuSource.Text = "&Source";
			// 
			// mnuSourceMP3
			// 
			this.mnuSourceMP3.Checked = true;
			this.mnuSourceMP3.Index = 0;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSourceMP3, true);
			this.mnuSourceMP3.OwnerDraw = true;
			this.mnuSourceMP3.RadioCheck = true;
			this.mnuSourceMP3.Text = "MP3";
			this.mnuSourceMP3.Click += new System.EventHandler(this.rbMP3_CheckedChanged);
			// 
			// mnuSourceCDTrack
			// 
			this.mnuSourceCDTrack.Index = 1;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSourceCDTrack, true);
			this.mnuSourceCDTrack.OwnerDraw = true;
			this.mnuSourceCDTrack.RadioCheck = true;
			this.mnuSourceCDTrack.Text = "CD";
			this.mnuSourceCDTrack.Click += new System.EventHandler(this.rbCDTrack_CheckedChanged);
			// 
			// mnuSelectMP3
			// 
			this.mnuSelectMP3.Index = 1;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSelectMP3, true);
			this.mnuSelectMP3.OwnerDraw = true;
			this.mnuSelectMP3.Text = "Select &MP3";
			this.mnuSelectMP3.Click += new System.EventHandler(this.mnuSelectMP3_Click);
			// 
			// mnuSelectCdTrack
			// 
			this.mnuSelectCdTrack.Index = 2;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSelectCdTrack, true);
			this.mnuSelectCdTrack.OwnerDraw = true;
			this.mnuSelectCdTrack.Text = "Select &CD Track";
			this.mnuSelectCdTrack.Click += new System.EventHandler(this.mnuSelectCdTrack_Click);
			// 
			// MenuItem7
			// 
			this.MenuItem7.Index = 3;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.MenuItem7, true);
			this.MenuItem7.OwnerDraw = true;
			this.MenuItem7.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 4;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuExit, true);
			this.mnuExit.OwnerDraw = true;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// mnuSettingSelect2
			// 
			this.mnuSettingSelect2.Index = 0;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSettingSelect2, true);
			this.mnuSettingSelect2.OwnerDraw = true;
			this.mnuSettingSelect2.Text = "Sett&ings";
			this.mnuSettingSelect2.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 0;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSettings, true);
			this.mnuSettings.OwnerDraw = true;
			this.mnuSettings.Text = "Set&tings";
			this.mnuSettings.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// mnuFile3
			// 
			this.mnuFile3.Index = 1;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuFile3, true);
			this.mnuFile3.OwnerDraw = true;
			this.mnuFile3.Text = "-";
			// 
			// mnuConvertToTone
			// 
			this.mnuConvertToTone.Index = 2;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuConvertToTone, true);
			this.mnuConvertToTone.OwnerDraw = true;
			this.mnuConvertToTone.Text = "Con&vert to Tone";
			this.mnuConvertToTone.Click += new System.EventHandler(this.btnConvert_Click);
			// 
			// mnuPreview
			// 
			this.mnuPreview.Index = 3;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuPreview, true);
			this.mnuPreview.OwnerDraw = true;
			this.mnuPreview.Text = "Previe&w";
			this.mnuPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// mnuSendToPhone
			// 
			this.mnuSendToPhone.Index = 4;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuSendToPhone, true);
			this.mnuSendToPhone.OwnerDraw = true;
			this.mnuSendToPhone.Text = "Send &To Phone";
			this.mnuSendToPhone.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// mnuCheckForUpdates
			// 
			this.mnuCheckForUpdates.Index = 1;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuCheckForUpdates, true);
			this.mnuCheckForUpdates.OwnerDraw = true;
			this.mnuCheckForUpdates.Text = "&Check For Updates";
			this.mnuCheckForUpdates.Click += new System.EventHandler(this.mnuCheckForUpdates_Click);
			// 
			// mnuFile8
			// 
			this.mnuFile8.Index = 2;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuFile8, true);
			this.mnuFile8.OwnerDraw = true;
			this.mnuFile8.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 3;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuAbout, true);
			this.mnuAbout.OwnerDraw = true;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mnuHelpLink
			// 
			this.mnuHelpLink.Index = 0;
			this.rrSpecialMenuProvider1.SetNewStyleActive(this.mnuHelpLink, true);
			this.mnuHelpLink.OwnerDraw = true;
			this.mnuHelpLink.Text = "&Frequently Asked Questions";
			this.mnuHelpLink.Click += new System.EventHandler(this.mnuHelpLink_Click);
			// 
			// m_fileMenu
			// 
			this.m_fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuSource,
																					   this.mnuSelectMP3,
																					   this.mnuSelectCdTrack,
																					   this.MenuItem7,
																					   this.mnuExit});
			// 
			// m_settingsMenu
			// 
			this.m_settingsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuSettingSelect2});
			// 
			// m_editMenu
			// 
			this.m_editMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuSettings,
																					   this.mnuFile3,
																					   this.mnuConvertToTone,
																					   this.mnuPreview,
																					   this.mnuSendToPhone});
			// 
			// m_helpMenu
			// 
			this.m_helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuHelpLink,
																					   this.mnuCheckForUpdates,
																					   this.mnuFile8,
																					   this.mnuAbout});
			// 
			// AppUpdater1
			// 
			this.AppUpdater1.AutoFileLoad = true;
			this.AppUpdater1.ChangeDetectionMode = Microsoft.Samples.AppUpdater.ChangeDetectionModes.ServerManifestCheck;
			this.AppUpdater1.UpdateUrl = "http://www.updates.example/AppUpdater/UpdateVersion.xml";
			this.AppUpdater1.OnUpdateDetected += new Microsoft.Samples.AppUpdater.AppUpdater.UpdateDetectedEventHandler(this.AppUpdater1_OnUpdateDetected);
			this.AppUpdater1.OnUpdateComplete += new Microsoft.Samples.AppUpdater.AppUpdater.UpdateCompleteEventHandler(this.AppUpdater1_OnUpdateComplete);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lime;
			this.ClientSize = new System.Drawing.Size(552, 370);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.Text = "Ringtone Ripper";
			this.TransparencyKey = System.Drawing.Color.Lime;
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.panelBack.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AppUpdater1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Public Properties

		/// <summary>
		/// Selected audio source.
		/// </summary>
		public AvailableSources CurrentSource
		{
			get{return _CurrentSource;}
			set
			{
				// Only a real change resets the form. Setting the source it already has keeps the
				// chosen track and any created ringtone.
				if(_CurrentSource != value)
				{
					_CurrentSource = value;
					SetupCurrentSource();
				}
			}//set
		}//CurrentSource

		/// <summary>
		/// Gates the editing controls: convert button and menu item, slider and both spinners.
		/// </summary>
		public bool TrackSelected
		{
			get{return _TrackSelected;}
			set
			{
				_TrackSelected = value;
				btnConvertX.Enabled = value;
				transparentTrackBarX.Enabled = value;
				ddDurationX.Enabled = value;
				dtpStartTimeX.Enabled = value;
				mnuConvertToTone.Enabled = value;
				// Clearing the track also clears RingtoneCreated. Without a track, Preview and
				// Send are therefore never enabled.
				if(!value)
				{
					this.RingtoneCreated = false;
				}
			}
		}//TrackSelected

		/// <summary>
		/// Enables Preview and Send, both as buttons and as menu items, together with the flag.
		/// </summary>
		public bool RingtoneCreated
		{
			get{return _RingtoneCreated;}
			set
			{
				_RingtoneCreated = value;
				btnPreviewX.Enabled = value;
				btnUploadX.Enabled = value;
				mnuPreview.Enabled = value;
				mnuSendToPhone.Enabled = value;
			}
		}//RingtoneCreated

		#endregion

		#region Private Methods

		private void btnSelectMP3_Click(object sender, System.EventArgs e)
		{
			SelectTrack();
		}//btnSelectMP3_Click

		/// <summary>
		/// Picks the audio that CreateTone will cut. The MP3 path uses the open-file dialog, and
		/// the CD path uses a skinned track dialog. Both reset the start to 0 and set the slider
		/// and start spinner maximum to the track length in seconds. Any exception goes to
		/// GlobalErrorHandler.
		/// </summary>
		private void SelectTrack()
		{
			try
			{
				if(CurrentSource == AvailableSources.MP3)
				{
					if(ofdSelectMP3.ShowDialog(this) == DialogResult.OK)
					{
						txtFileName.Text = ofdSelectMP3.FileName;
						dtpStartTimeX.CurrentValue = 0;
						transparentTrackBarX.Value = 0;

						// A duration of 0 means the length could not be read. For example, a
						// 245.7-second file gives 245, while an unreadable file gives 0 and the
						// maximum falls back to 3599.
						int iDuration = GetMediaFileDuration(ofdSelectMP3.FileName);
						if(iDuration == 0)
						{
							this.dtpStartTimeX.MaxValue = 3599;
							this.transparentTrackBarX.Maximum = 3599;
						}
						else
						{
							this.dtpStartTimeX.MaxValue = iDuration;
							this.transparentTrackBarX.Maximum = iDuration;
						}

						TrackSelected = true;
					}
				}
				else
				{
					// A new dialog is built every time, so cancelling keeps the previously chosen
					// track and its dialog intact.
					frmSelectCDTrack frmNewTrack = new frmSelectCDTrack();

					frmNewTrack.MessageBoxX = MessageBoxX;
					this.Cursor = Cursors.WaitCursor;
					// If the dialog's skin fails to load it is never shown. It is still disposed
					// below, and the cursor is restored.
					if(frmNewTrack.LoadFormSkin(m_strCurrentSkinID))
					{
						this.Cursor = Cursors.Default;
						if (frmNewTrack.ShowDialog() == DialogResult.OK)
						{
							// The accepted dialog replaces the kept one, so the old one is
							// disposed first.
							if(frmSelectTrack != null)
								frmSelectTrack.Dispose();
							frmSelectTrack = frmNewTrack;
							txtFileName.Text = "CD Track:" + frmSelectTrack.SelectedTrack;
							dtpStartTimeX.CurrentValue = 0;
							transparentTrackBarX.Value = 0;

							// Same fallback as the MP3 path: an unknown length of 0 caps the range
							// at 3599 seconds.
							if(frmSelectTrack.SelectedDuration == 0)
							{
								this.dtpStartTimeX.MaxValue = 3599;
								this.transparentTrackBarX.Maximum = 3599;
							}
							else
							{
								this.dtpStartTimeX.MaxValue = frmSelectTrack.SelectedDuration;
								this.transparentTrackBarX.Maximum = frmSelectTrack.SelectedDuration;
							}

							TrackSelected = true;
						}
					}
					// Disposes the new dialog unless it was kept as frmSelectTrack, that is, on
					// cancel or on skin failure.
					if(frmSelectTrack != frmNewTrack)
						frmNewTrack.Dispose();
					this.Cursor = Cursors.Default;
				}
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//SelectTrack

		private void txtFileName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(File.Exists(txtFileName.Text))
				{
					TrackSelected = true;
				}
				else
				{
					TrackSelected = false;
				}
			}//try
			catch(Exception)
			{
				TrackSelected = false;
			}//catch
			
		}//txtFileName_TextChanged

		/// <summary>
		/// Shared by the Convert button and menu item.
		/// </summary>
		private void btnConvert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Repaints before the encode, which runs on the UI thread and keeps the window
				// from painting until it ends.
				this.Refresh();
				if (CreateTone())
				{
					// The metrics report is sent only after a ringtone file actually exists.
					RingtoneCreated = true;
					MetricsReports mr = new MetricsReports();
					mr.ReportNewSongCreated(UserSettings.CellPhoneNumber);
				}
				else
				{
					RingtoneCreated = false;
				}
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//btnConvert_Click

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
			// Exit(0) ends the process right after Close, even if other threads or forms are still
			// running.
			System.Environment.Exit(0);
		}//btnExit_Click

		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			ShowSettingsScreen();
		}//btnOptions_Click
		
		/// <summary>
		/// Plays the created ringtone through the shell, so the file opens in whatever program is
		/// registered for its extension.
		/// </summary>
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process ringTonePlay = new System.Diagnostics.Process();
				if(File.Exists(_RingToneName))
				{
					ringTonePlay.StartInfo.FileName = _RingToneName;
					ringTonePlay.StartInfo.UseShellExecute = true;
					ringTonePlay.StartInfo.RedirectStandardOutput = false;
					ringTonePlay.Start();
				}
				else
				{
					// Shown when no ringtone path is set or its file has been removed.
					MessageBoxX.Show("Invlalid file selection.");
				}

			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//btnPreview_Click
				
		/// <summary>
		/// Decides which page of the registration dialog to open. With empty credentials it starts
		/// at the mobile-number page. After a successful login it goes straight to sending.
		/// Otherwise it explains the login result. The finally block restores the cursor on every
		/// return path too.
		/// </summary>
		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			int Result = 0;
			try
			{
				string cellNum = UserSettings.CellPhoneNumber;
				string password = UserSettings.pwd;

				RipperSrvc.RipperRegistration rsrRipperRegistration = new CS_Ringtone_Ripper.RipperSrvc.RipperRegistration();

				// Provider setting 1 leaves the handler without any action or message.
				if(UserSettings.UploadProvider == 1)
				{
					return;
				}

				// TrimEnd makes a number or password of only spaces count as empty.
				if(cellNum.TrimEnd().Length < 1 || password.TrimEnd().Length < 1)
				{
					ShowRegistrationWindow(false);
					return;
				}

				Result = rsrRipperRegistration.LoginUser(cellNum, password);
				// A positive LoginUser result counts as a valid login. Zero and negative values
				// are failures, and -10 gets its own message.
				if(Result > 0)
				{
					ShowRegistrationWindow(true);
					return;
				}
				else
				{
					switch(Result)
					{
						case -10:
							MessageBoxX.Show("The Mobile Number and Password in your settings does not match our records.\nPlease go to \"Settings\" and re-enter your mobile number and password.\nIf you continue to experience difficulties please go to " + Helpers.GetServiceProvididerHelp(UserSettings.UploadProvider) + " for help.","Ringtone Ripper");
							break;
						default:
							MessageBoxX.Show("Your membership is no longer active.\nPlease go to " + Helpers.GetServiceProvididerHelp(UserSettings.UploadProvider) + " for help.","Ringtone Ripper");
							break;
					}
				}
			}//try
			catch(Common_Interfaces.ExtendedException exc)
			{
				MessageBoxX.Show("The following error was encountered while attempting to upload your ringtone.\nPlese try again.\n" + exc.UserMessage);
			}
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
			}
		}//btnUpload_Click

		/// <summary>
		/// Opens the registration dialog with the current ringtone path. The argument chooses its
		/// first page: sending when true, mobile-number entry when false.
		/// </summary>
		private void ShowRegistrationWindow(bool bSendToPhoneOnly)
		{
			Terms Register = new Terms();

			this.Cursor = Cursors.WaitCursor;
			Register._RingToneName = _RingToneName;
			if(bSendToPhoneOnly)
			{
				Register.StartPage = Terms.PagesEnum.PageSendingToPhone;
			}
			else
			{
				Register.StartPage = Terms.PagesEnum.PageMobileNumber;
			}

			Register.MessageBoxX = MessageBoxX;
			if(Register.LoadFormSkin(m_strCurrentSkinID))
			{
				this.Cursor = Cursors.Default;
				DialogResult result = Register.ShowDialog(this);
				// After a completed send, the track and ringtone state are cleared and the file
				// box returns to its empty text, so the next tone needs a new selection.
				if(result == DialogResult.OK)
				{
					_RingToneName = "";
					TrackSelected = false;
					if(this.CurrentSource == AvailableSources.CDTRack)
					{
						txtFileName.Text = "CD Track <None Selected>";
					}
					else
					{
						txtFileName.Text = "";
					}
				}//if (result == DialogResult.OK)
			}
			// Disposed whether or not its skin loaded or it was shown.
			Register.Dispose();
			this.Cursor = Cursors.Default;
		}//ShowRegistrationWindow


		/// <summary>
		/// Writes the ringtone file and reports success by whether that file exists afterwards. The
		/// source is taken from the menu check marks, which SetupCurrentSource keeps in step with
		/// CurrentSource. Returns false without a message when CD mode has no kept track dialog.
		/// </summary>
		private bool CreateTone()
		{
			double startTime = dtpStartTimeX.CurrentValue;

			try
			{
				this.Cursor = Cursors.WaitCursor;
				if(mnuSourceCDTrack.Checked && frmSelectTrack != null)
				{
					char drive = frmSelectTrack.SelectedDrive;
					int trackNum = frmSelectTrack.SelectedTrack;

					// The output name comes from the track number with two digits: track 7 becomes
					// "track07.mp3".
					_RingToneName = MP3Ripper.GetRingtoneFilePath(String.Format("track{0:00}.mp3", trackNum));
					// An existing file is deleted first, so the final existence check cannot pass
					// on a file left from an earlier run.
					if(_RingToneName != "" && File.Exists(_RingToneName))
					{
						File.Delete(_RingToneName);
					}

					// The track number is passed minus one. Start and duration are in seconds from
					// the spinners.
					MP3Ripper.SaveTrackToMP3(drive, trackNum-1, _RingToneName, startTime, ddDurationX.CurrentValue);
				}
				else if(mnuSourceMP3.Checked)
				{
					if(File.Exists(txtFileName.Text))
					{
						FileInfo file = new FileInfo(txtFileName.Text);
						try
						{
							this.Cursor = Cursors.WaitCursor;

							MP3_Parser.Mp3File mp3f= new MP3_Parser.Mp3File();

							// The name is cut to its first 11 characters plus the extension.
							// "MyFavoriteSong.mp3" loses ".mp3", leaving 14 characters, and
							// becomes "MyFavoriteS.mp3". Replace removes every occurrence of the
							// extension text, not only the last one.
							_RingToneName = file.Name.Replace(file.Extension, "");
							if (_RingToneName.Length > 11)
								_RingToneName = _RingToneName.Substring(0, 11) + file.Extension; 
							else
								_RingToneName += file.Extension; 

							_RingToneName = MP3Ripper.GetRingtoneFilePath(_RingToneName);
							if(_RingToneName != "" && File.Exists(_RingToneName))
							{
								File.Delete(_RingToneName);
							}
							// The range runs from start to start plus duration. A start of 30 with
							// a duration of 20 encodes 30 to 50.
							mp3f.reencode(startTime,startTime + ddDurationX.CurrentValue,64,48000,txtFileName.Text,_RingToneName);
						}
						catch(Exception ex)
						{
							Console.WriteLine(ex.ToString());
							// A failed encode deletes any partial output, so the check below
							// reports an error instead of success.
							File.Delete(_RingToneName);
						}
						finally
						{
							this.Cursor = Cursors.Arrow;
						}
					}
					else
					{
						MessageBoxX.Show("The selected MP3 file could not be found.", "Ringtone Ripper");
					}
				}
				else
				{
					return false;
				}

				// File existence is the only success signal for both branches.
				if(File.Exists(_RingToneName))
				{
					MessageBoxX.Show("Your ringtone has been created.", "Ringtone Ripper");
					return true;
				}
				else
				{
					MessageBoxX.Show("Errors occurred while trying to create your ringtone.\nThis file/CD may be bad please select another.", "Ringtone Ripper");
					return false;
				}
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
				return false;
			}//catch
			finally
			{
				this.Cursor = Cursors.Arrow;
			}//finally
		}//CreateRingTone

		/// <summary>
		/// Order matters. SetupCurrentSource puts the UI in a known source state before FormInitEX
		/// applies the skin, which exits the app if skinning fails. A failed settings refresh is
		/// only reported. Timer1 then defers the first-run settings dialog until after the form has
		/// shown.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			txtFileName.ContextMenu = new ContextMenu();
			MetricsReports mr = new MetricsReports();
			mr.ReportInstalations(UserSettings.CellPhoneNumber);
			BuildFunStuffMenu();
			SetupCurrentSource();
			FormInitEX();

			try
			{
				Helpers.GetFreshSettings();
			}
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}
			Timer1.Enabled = true;
		}//frmMain_Load

		private void btnOptions_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				txtFileName.Focus();
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//btnOptions_GotFocus

		/// <summary>
		/// Shared by the MP3 radio button and the MP3 source menu item. CheckedChanged also fires
		/// when the radio is unchecked, so for the radio the source switches only when it became
		/// checked. A menu click always switches.
		/// </summary>
		private void rbMP3_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(sender != rbMP3X || rbMP3X.Checked)
					this.CurrentSource = AvailableSources.MP3;
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//rbMP3_CheckedChanged

		/// <summary>
		/// Same rule as the MP3 handler, for the CD radio button and CD menu item.
		/// </summary>
		private void rbCDTrack_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(sender != rbCDTrackX || rbCDTrackX.Checked)
					this.CurrentSource = AvailableSources.CDTRack;
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//rbCDTrack_CheckedChanged

		/// <summary>
		/// Resets everything tied to a selection: it disposes the kept CD dialog, puts the
		/// placeholder text in the file box, syncs menu checks and radio buttons, and clears
		/// TrackSelected, which also clears RingtoneCreated.
		/// </summary>
		private void SetupCurrentSource()
		{
			if(!m_SourceChanging)
			{
				m_SourceChanging = true;

				bool	bIsCDTrack = (CurrentSource == AvailableSources.CDTRack);

				if(this.frmSelectTrack != null)
				{
					this.frmSelectTrack.Dispose();
					this.frmSelectTrack = null;
				}
				if(bIsCDTrack)
				{
					txtFileName.Text = "CD Track <None Selected>";
				}
				else
				{
					txtFileName.Text = "";
				}

				mnuSourceCDTrack.Checked = bIsCDTrack;
				mnuSourceMP3.Checked = !bIsCDTrack;

				// Setting these raises the radio handlers, which set CurrentSource to the value it
				// already has. The guard flag keeps that from re-entering.
				rbCDTrackX.Checked = bIsCDTrack;
				rbMP3X.Checked = !bIsCDTrack;
				this.TrackSelected = false;

				m_SourceChanging = false;
			}
		}//SetupCurrentSource

		/// <summary>
		/// Fired by the automatic manifest check. The download starts without asking, and any error
		/// is ignored.
		/// </summary>
		private void AppUpdater1_OnUpdateDetected(object sender, EventArgs e)
		{
			try
			{
				AppUpdater1.DownloadUpdate();
			}
			catch(Exception)
			{
			}
		}//AppUpdater1_OnUpdateDetected


		/// <summary>
		/// Shows the skinned update notice if its skin loads, then restarts the application in
		/// either case.
		/// </summary>
		private void AppUpdater1_OnUpdateComplete(object sender, UpdateCompleteEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				UpdateNotification notifyScreen = new UpdateNotification();
				if(notifyScreen.LoadFormSkin(m_strCurrentSkinID))
				{
					this.Cursor = Cursors.Default;
					notifyScreen.ShowDialog(this);
				}
				notifyScreen.Dispose();

				this.Cursor = Cursors.Default;
				AppUpdater1.RestartApp();
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//AppUpdater1_OnUpdateComplete

		/// <summary>
		/// Manual update check. The local version file is deleted first, then the user is asked
		/// before the download starts, and a metrics report is sent only when they agree.
		/// </summary>
		private void mnuCheckForUpdates_Click(object sender, System.EventArgs e)
		{
			try
			{
				KillUpdateVersion();
				if(this.AppUpdater1.CheckForUpdates())
				{
					if(MessageBoxX.Show("Updates to this Ringtone Ripper are available.\nWould you like to install them now?","Ringtone Ripper", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						MetricsReports mr = new MetricsReports();
						mr.ReportUpdateRequested(UserSettings.CellPhoneNumber);
						AppUpdater1.DownloadUpdate();
					}
				}
				else
				{
					MessageBoxX.Show("You currently have the latest version available.","Ringtone Ripper",MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
		}//mnuCheckForUpdates_Click

		/// <summary>
		/// Removes updateversion.xml from the application folder. Failure to delete it is ignored.
		/// </summary>
		private void KillUpdateVersion()
		{
			string strUVFile = System.IO.Path.Combine(Helpers.App_Path(),"updateversion.xml");
			if(System.IO.File.Exists(strUVFile))
			{
				try
				{
					System.IO.File.Delete(strUVFile);
				}
				catch
				{
				}
			}
		}//KillUpdateVersion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			System.Environment.Exit(0);
		}//Button1_Click

		private void rbMP3_CheckedChanged_1(object sender, System.EventArgs e)
		{
			this.CurrentSource = AvailableSources.MP3;
		}//rbMP3_CheckedChanged_1

		private void rbCDTrack_CheckedChanged_1(object sender, System.EventArgs e)
		{
			this.CurrentSource = AvailableSources.CDTRack;
		}//rbCDTrack_CheckedChanged_1

		/// <summary>
		/// Shows the settings dialog once, on the first run. The flag is set only when the dialog
		/// was actually shown, so a skin failure means it is offered again on the next start.
		/// </summary>
		private void frmAfterLoad()
		{
			if(!UserSettings.SettingsDisplayed)
			{
				this.Cursor = Cursors.WaitCursor;
				frmOptions Options = new frmOptions();

				Options.MessageBoxX = MessageBoxX;
				if(Options.LoadFormSkin(m_strCurrentSkinID))
				{
					Options.ShowDialog();
					UserSettings.SettingsDisplayed = true;
				}
				Options.Dispose();
				this.Cursor = Cursors.Default;
			}
		}//frmAfterLoad

		/// <summary>
		/// Disabling first makes this a one-shot call, even if the dialog stays open past the next
		/// interval.
		/// </summary>
		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			Timer1.Enabled = false;
			frmAfterLoad();
		}//Timer1_Tick

		/// <summary>
		/// Opens the settings dialog modally over this form, then puts focus back on the file box.
		/// </summary>
		private void ShowSettingsScreen()
		{
			this.Cursor = Cursors.WaitCursor;
			frmOptions Options = new frmOptions();

			Options.MessageBoxX = MessageBoxX;
			if(Options.LoadFormSkin(m_strCurrentSkinID))
			{
				this.Cursor = Cursors.Default;
				try
				{
					Options.ShowDialog(this);
					txtFileName.Focus();
				}//try
				catch(Exception exc)
				{
					GlobalErrorHandler.HandleError(exc, true);
				}//catch
			}
			Options.Dispose();
			this.Cursor = Cursors.Default;
		}//ShowSettingsScreen

		/// <summary>
		/// Forces MP3 mode and opens the file picker at once. If the mode changes, the previous
		/// selection is cleared first.
		/// </summary>
		private void mnuSelectMP3_Click(object sender, System.EventArgs e)
		{
			this.rbMP3X.Checked = true;
			this.CurrentSource = AvailableSources.MP3;
			SelectTrack();
		}//mnuSelectMP3_Click

		/// <summary>
		/// Same as the MP3 menu action, but for a CD track.
		/// </summary>
		private void mnuSelectCdTrack_Click(object sender, System.EventArgs e)
		{
			this.rbCDTrackX.Checked = true;
			this.CurrentSource = AvailableSources.CDTRack;
			SelectTrack();
		}//mnuSelectCdTrack_Click

		private void mnuSettingSelect2_Click(object sender, System.EventArgs e)
		{
			ShowSettingsScreen();
		}//mnuSettingSelect2_Click

		private void lnkSignUP_URT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Helpers.GetServiceProvididerSignupUrl(0));			
		}//lnkSignUP_URT_LinkClicked

		private void lnkSignUPPRT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Helpers.GetServiceProvididerSignupUrl(1));			
		}//lnkSignUPPRT_LinkClicked

		/// <summary>
		/// Opens the sign-up address that Helpers returns for provider index 3.
		/// </summary>
		private void lnkSignUPURT_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(Helpers.GetServiceProvididerSignupUrl(3));			
		}//lnkSignUPURT_LinkClicked

		/// <summary>
		/// The About box is shown only if its skin loads. It is disposed either way.
		/// </summary>
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				frmAbout frmAbout = new frmAbout();

				if(frmAbout.LoadFormSkin(m_strCurrentSkinID))
				{
					this.Cursor = Cursors.Default;
					frmAbout.ShowDialog(this);
				}
				frmAbout.Dispose();
			}//try
			catch(Exception exc)
			{
				GlobalErrorHandler.HandleError(exc, true);
			}//catch
			this.Cursor = Cursors.Default;
		}//mnuAbout_Click


		private void mnuHelpLink_Click(object sender, System.EventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.help.example/help");
		}//mnuHelpLink_Click

		/// <summary>
		/// The form has no border, so it is moved by dragging its background panel with the left
		/// button.
		/// </summary>
		private void panelBack_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				panelBack_mouseDownFlag = true;
				panelBack_ptStart.X = e.X;
				panelBack_ptStart.Y = e.Y;
				this.Cursor = Cursors.SizeAll;
			}
		}//panelBack_MouseDown

		private void panelBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				panelBack_mouseDownFlag = false;
				this.Cursor = Cursors.Default;
			}
		}//panelBack_MouseUp

		/// <summary>
		/// e.X and e.Y are relative to the panel, which moves with the form, so each delta is the
		/// drift since the press. Pressing at (100,50) and moving to (110,45) moves the form by +10
		/// and -5, after which the pointer is again at (100,50) on the panel.
		/// </summary>
		private void panelBack_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(panelBack_mouseDownFlag)
			{
				this.Left +=  e.X - panelBack_ptStart.X;
				this.Top +=  e.Y - panelBack_ptStart.Y;
			}//if
		}//panelBack_MouseMove
		#endregion

		/// <summary>
		/// Creates the objects that the generated setup does not: the skinned message box and the
		/// 64x32 thumbnail list with its popup.
		/// </summary>
		private void InitializeComponentEX()
		{
			MessageBoxX = new MessageBoxHelper();
			imageListSkins = new System.Windows.Forms.ImageList(this.components);
			imageListSkins.ImageSize = new Size(64, 32);
			imageListSkins.ColorDepth = ColorDepth.Depth24Bit;
			imageSkinsPopup = new RRImageListPopup();
		}

		// ---------------------------------------------------------
		private void FormInitEX()
		{
			if(!LoadFormSkin(""))
			{
				this.Close();
				System.Environment.Exit(0);
			}

			// Must follow LoadFormSkin, which fills m_AllSkins with the skins whose thumbnails are
			// built here.
			BuildSkinItems();
		}//FormInitEX


		// ---------------------------------------------------------
		private bool BuildSkinItems()
		{
			RRHelpers.ResourceRetriever resRet = null;
			try
			{
				resRet = new RRHelpers.ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
			}
			catch(System.Exception exSkin)
			{
				System.Windows.Forms.MessageBox.Show(exSkin.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if(resRet == null)
			{
				return false;
			}

			imageListSkins.Images.Clear();
			try
			{
				foreach(BaseSkin bs in m_AllSkins)
				{
					imageListSkins.Images.Add(resRet.LoadImage(bs.SkinLogoPicture));
				}//foreach(RRSkins.BaseSkin bs in m_AllSkins)
			}//try
			catch(System.Exception exSkin)
			{
				System.Windows.Forms.MessageBox.Show(exSkin.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			imageSkinsPopup.HLinesColor = Color.Gray;
			imageSkinsPopup.VLinesColor = Color.Gray;
			imageSkinsPopup.BorderColor = Color.Black;
			imageSkinsPopup.EnableDragDrop = false;

			// Rows are the image count divided by two, rounded up. 5 skins give (5-1)/2+1 = 3
			// rows. With no images, -1/2 truncates to 0, which still gives 1 row.
			int iRows = (imageListSkins.Images.Count - 1) / 2 + 1;
			imageSkinsPopup.Init(imageListSkins, 16, 14, 2, iRows);
			imageSkinsPopup.ItemClick += new RRImageListPopupEventHandler(imageSkinsPopup_ItemClick);

			return true;
		}

		// ---------------------------------------------------------
		protected bool LoadFormSkin(string SkinID)
		{
			this.Cursor = Cursors.WaitCursor;

			// A missing resource file ends the application outright instead of returning false.
			if(!System.IO.File.Exists(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath()))
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Resource file RRSkin.dll is missing!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
				System.Environment.Exit(0);
			}

			if(SkinID == "")
			{
				SkinID = StaticHelpers.ReadFromRegistry("DefaultSkin");
			}

			RRHelpers.ResourceRetriever resRet = null;
			try
			{
				resRet = new RRHelpers.ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
			}
			catch(System.Exception exSkin)
			{
				System.Windows.Forms.MessageBox.Show(exSkin.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if(resRet == null)
			{
				this.Cursor = Cursors.Default;
				return false;
			}

			XmlDocument xmlRes = null;
			try
			{
				xmlRes = resRet.LoadXML("Skins.xml");
			}
			catch(System.Exception exSkin)
			{
				System.Windows.Forms.MessageBox.Show(exSkin.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			if(xmlRes == null)
			{
				this.Cursor = Cursors.Default;
				return false;
			}

			SkinHelper Skins = new SkinHelper(xmlRes);
			// The skin list is read once, so later calls validate IDs against that first list.
			if(m_AllSkins.Count < 1)
			{
				m_AllSkins = Skins.ListAllSkins();
			}

			if(!IsSkinIDValid(SkinID))
			{
				SkinID = "";
			}
			if(SkinID == "")
			{
				SkinID = Skins.GetDefaultSkinID();
			}
			if(SkinID == "")
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Unable to find skin definition in resource file!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The message box is skinned before the main form. A failure there stops before any
			// control has changed.
			if(!MessageBoxX.SetSkin(SkinID))
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Unable to load selected skin for MessageBox!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if(!Skins.LoadMainForm(SkinID))
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Unable to load selected skin for MainForm!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if(!Skins.Skin.MainForm.IsValid())
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show("Invalid or missing data for Main Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Any exception while assigning images or colours leaves the previous skin ID in
			// place.
			try
			{
				RRSkins.SkinAssignHelper.AssignBGPicToPanel(panelBack, Skins.Skin.MainForm, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(pictureButtonClose,	Skins.Skin.MainForm.CloseButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnConvertX,		Skins.Skin.MainForm.ConvertToToneButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnExitX,			Skins.Skin.MainForm.ExitButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(pictureButtonMin,	Skins.Skin.MainForm.MinButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnPreviewX,		Skins.Skin.MainForm.PreviewButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnSelectMP3X,		Skins.Skin.MainForm.SelectAudioFileButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnUploadX,			Skins.Skin.MainForm.SendToPhoneButton, resRet);
				RRSkins.SkinAssignHelper.AssignBaseLinkSkinToLinkLabelOb(lnkSignUPURT,			Skins.Skin.MainForm.Link, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToSpecialMenuProvider(rrSpecialMenuProvider1, Skins.Skin.MainForm.MenuItems, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToPictureButtonOb(this.buttonChangeTheme, Skins.Skin.MainForm.MenuBar, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToPictureButtonOb(this.buttonFile, Skins.Skin.MainForm.MenuBar, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToPictureButtonOb(this.buttonSettings, Skins.Skin.MainForm.MenuBar, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToPictureButtonOb(this.buttonEdit, Skins.Skin.MainForm.MenuBar, resRet);
				RRSkins.SkinAssignHelper.AssignBaseMenuSkinToPictureButtonOb(this.buttonHelp, Skins.Skin.MainForm.MenuBar, resRet);
				RRSkins.SkinAssignHelper.AssignBaseRadioButtonToPictRadioButOb(rbMP3X, Skins.Skin.MainForm.RadioButtonChecked, Skins.Skin.MainForm.RadioButtonUnchecked, resRet);
				RRSkins.SkinAssignHelper.AssignBaseRadioButtonToPictRadioButOb(rbCDTrackX, Skins.Skin.MainForm.RadioButtonChecked, Skins.Skin.MainForm.RadioButtonUnchecked, resRet);
				RRSkins.SkinAssignHelper.AssignBaseSliderBarToTransTrackBar(transparentTrackBarX, Skins.Skin.MainForm.SliderBar, resRet);
				RRSkins.SkinAssignHelper.AssigBaseSpinToUpDownPicBut(dtpStartTimeX, Skins.Skin.MainForm.SpinStartTime, resRet);
				RRSkins.SkinAssignHelper.AssigBaseSpinToUpDownPicBut(ddDurationX, Skins.Skin.MainForm.SpinDuration, resRet);
				RRSkins.SkinAssignHelper.AssigBaseTextBoxToTextBox(txtFileName, Skins.Skin.MainForm.TextBox, resRet);

				this.imageSkinsPopup.BackgroundColor = ColorTranslator.FromHtml(Skins.Skin.MainForm.MenuItems.BackColor);
				this.imageSkinsPopup.BackgroundOverColor = ColorTranslator.FromHtml(Skins.Skin.MainForm.MenuItems.BackColorHover);
			}
			catch(System.Exception exSkin)
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(exSkin.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			RRHelpers.StaticHelpers.WriteToRegistry("DefaultSkin", SkinID);
			this.m_strCurrentSkinID = SkinID;
			this.Cursor = Cursors.Default;
			return true;
		}//LoadFormSkin


		// ---------------------------------------------------------
		private bool IsSkinIDValid(string SkinID)
		{
			foreach(BaseSkin bs in m_AllSkins)
			{
				if(bs.ID == SkinID)
				{
					return (true);
				}
			}

			return false;
		}

		/// <summary>
		/// The slider position is the start time in seconds and the knob is the duration. These
		/// four handlers copy each value between the slider and the matching spinner.
		/// </summary>
		private void OnTrackerValueChanged(object sender, System.EventArgs e)
		{
			dtpStartTimeX.CurrentValue = transparentTrackBarX.Value;
		}

		private void OnKnobValueChanged(object sender, System.EventArgs e)
		{
			ddDurationX.CurrentValue = transparentTrackBarX.KnobValue;
		}

		private void OnStartTimeValueChanged(object sender, System.EventArgs e)
		{
			// The cast truncates, so a start of 12.9 puts the slider at 12.
			transparentTrackBarX.Value = (int)dtpStartTimeX.CurrentValue;
		}

		private void OnDurationValueChanged(object sender, System.EventArgs e)
		{
			// The duration spinner steps by 0.5, and the cast drops the half: 12.5 gives a knob
			// value of 12.
			transparentTrackBarX.KnobValue = (int)ddDurationX.CurrentValue;
		}

		private void pictureButtonMin_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;

		}

		private void pictureButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			System.Environment.Exit(0);
		}

		/// <summary>
		/// The popup opens below the theme button's bottom-left corner, converted to screen
		/// coordinates.
		/// </summary>
		private void buttonChangeTheme_Click(object sender, System.EventArgs e)
		{
			Point pt = this.PointToScreen(new Point(buttonChangeTheme.Left, buttonChangeTheme.Bottom));
			this.imageSkinsPopup.Show(pt.X, pt.Y);

		}

		/// <summary>
		/// Walks m_AllSkins counting down the chosen index. Choice 2 loads the third skin, and an
		/// index past the end loads nothing.
		/// </summary>
		private void imageSkinsPopup_ItemClick(object sender,RRImageListPopupEventArgs ilpea)
		{
			int iChoice = ilpea.SelectedItem;
			foreach(RRSkins.BaseSkin bs in m_AllSkins)
			{
				if(iChoice == 0)
				{
					LoadFormSkin(bs.ID);
					break;
				}//if
				iChoice--;
			}//foreach
		}//imageSkinsPopup_ItemClick

		/// <summary>
		/// Returns the file's length in whole seconds: AudioLength is divided by 1000 and
		/// truncated, so 245700 gives 245. Any exception gives 0, which SelectTrack treats as an
		/// unknown length.
		/// </summary>
		private int GetMediaFileDuration(string filename)
		{
			int iDuration = 0;
			try
			{
				Media.MP3Player dfPlayer = new Media.MP3Player();
				
				// open the file
				dfPlayer.Open(filename);
				iDuration = (int)(dfPlayer.AudioLength/1000);
				dfPlayer.Close();
			}
			catch
			{
			}

			return iDuration;
		}

		/// <summary>
		/// Each menu-bar button shows its menu at its own bottom-left corner, in form client
		/// coordinates.
		/// </summary>
		private void buttonFile_Click(object sender, System.EventArgs e)
		{
			Point pt = new Point(this.buttonFile.Left, this.buttonFile.Bottom);
			this.m_fileMenu.Show(this, pt);
		}

		private void buttonSettings_Click(object sender, System.EventArgs e)
		{
			Point pt = new Point(this.buttonSettings.Left, this.buttonSettings.Bottom);
			this.m_settingsMenu.Show(this, pt);
		}

		/// <summary>
		/// This button opens the menu built from settings, not m_editMenu.
		/// </summary>
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			Point pt = new Point(this.buttonEdit.Left, this.buttonEdit.Bottom);
			this.m_FunStuffMenu.Show(this, pt);
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			Point pt = new Point(this.buttonHelp.Left, this.buttonHelp.Bottom);
			this.m_helpMenu.Show(this, pt);
		}

		/// <summary>
		/// Uses the item's index to pick the settings key OME_LinkItem_N and opens that value
		/// through the shell. An empty value does nothing, and errors are ignored.
		/// </summary>
		private void FunStuffMenuItem_Clicked(object sender, System.EventArgs e)
		{
			try
			{
				MenuItem item = (MenuItem)sender;

				string strLinkValue = StaticHelpers.GetSettingsString(String.Format("OME_LinkItem_{0}", item.Index));
				if(strLinkValue != "")
				{
					System.Diagnostics.Process.Start(strLinkValue);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds up to 20 items from the settings keys OME_TextItem_0 onward and stops at the
		/// first empty text. The items are therefore numbered 0 to n-1 without gaps, which keeps
		/// each Index equal to its link key's suffix.
		/// </summary>
		private void BuildFunStuffMenu()
		{
			this.m_FunStuffMenu.MenuItems.Clear();

			for(int iCount = 0; iCount < 20; iCount++)
			{
				string strTextValue = StaticHelpers.GetSettingsString(String.Format("OME_TextItem_{0}", iCount));
				if(strTextValue == "")
				{
					return;
				}

				MenuItem newItem = new MenuItem();
				newItem.Index = iCount;
				this.rrSpecialMenuProvider1.SetNewStyleActive(newItem, true);
				newItem.OwnerDraw = true;
				newItem.Text = strTextValue;
				newItem.Click += new System.EventHandler(this.FunStuffMenuItem_Clicked);
				this.m_FunStuffMenu.MenuItems.Add(newItem);
			}
		}
	}//public class frmMain : System.Windows.Forms.Form
}//namespace CS_Ringtone_Ripper

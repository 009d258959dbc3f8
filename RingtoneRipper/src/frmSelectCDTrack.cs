/*
 * Shows a borderless, skinnable dialog where the user picks a CD drive and one track on it, then
 * exposes that choice through SelectedDrive, SelectedTrack and SelectedDuration. On load the drive
 * combo is filled, and selecting its first entry fires cmbCDDrive_SelectedIndexChanged, which
 * calls ListTracks to rebuild the list view and the parallel m_Durations list. OK and double-click
 * both go through CreateTrack; Cancel and the close button reset the selection. LoadFormSkin
 * applies images from a skin resource file, and the panel's mouse handlers let the user drag the
 * window.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using RRSkins;
using RRHelpers;
using System.Xml;

public class frmSelectCDTrack : Form
{
    /// <summary>
    /// Durations in list order: entry k belongs to list row k, which is track k + 1. It is cleared
    /// together with the list view so the indexes stay aligned.
    /// </summary>
    private ArrayList m_Durations;
    internal ListView lvwAvailableTracks;
    internal ColumnHeader Track;
    internal ColumnHeader Length;
    #region declarations !
    private Panel panelBack;
    private IxsaLin.PictureButtonCombo cmbCDDriveX;
    private IxsaLin.PictureButton pictureButtonClose;
    private IxsaLin.PictureButton btnOKX;
    private IxsaLin.PictureButton btnCancelX;
    internal ColumnHeader Type;
    
    #endregion declarations !

    /// <summary>
    /// A track of -1 and a drive of ' ' mean nothing is selected; the load handler and Cancel put
    /// these values back.
    /// </summary>
    private int _SelectedTrack;
    private int _SelectedDuration;
    private char _SeletedDrive;

    /// <summary>
    /// When set, this helper shows the dialog's messages in place of the standard MessageBox.
    /// </summary>
    public RRHelpers.MessageBoxHelper MessageBoxX;

    public frmSelectCDTrack()
    {
        InitializeComponent();
        m_Durations = new ArrayList();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

    }

    /// <summary>
    /// The form has no border, and its Lime back colour equals TransparencyKey, so any area the
    /// background panel does not paint is see-through. The close "x" and Cancel share
    /// btnCancel_Click.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        ResourceManager resources = new ResourceManager(typeof(frmSelectCDTrack));
        this.lvwAvailableTracks = new System.Windows.Forms.ListView();
        this.Track = new System.Windows.Forms.ColumnHeader();
        this.Length = new System.Windows.Forms.ColumnHeader();
        this.Type = new System.Windows.Forms.ColumnHeader();
        this.panelBack = new System.Windows.Forms.Panel();
        this.btnCancelX = new IxsaLin.PictureButton();
        this.btnOKX = new IxsaLin.PictureButton();
        this.pictureButtonClose = new IxsaLin.PictureButton();
        this.cmbCDDriveX = new IxsaLin.PictureButtonCombo();
        this.panelBack.SuspendLayout();
        this.SuspendLayout();
        // 
        // lvwAvailableTracks
        // 
        this.lvwAvailableTracks.BackColor = System.Drawing.Color.White;
        this.lvwAvailableTracks.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.lvwAvailableTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Track,
            this.Length,
            this.Type});
        this.lvwAvailableTracks.FullRowSelect = true;
        this.lvwAvailableTracks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwAvailableTracks.Location = new System.Drawing.Point(26, 113);
        this.lvwAvailableTracks.Name = "lvwAvailableTracks";
        this.lvwAvailableTracks.Size = new System.Drawing.Size(488, 131);
        this.lvwAvailableTracks.TabIndex = 3;
        this.lvwAvailableTracks.View = System.Windows.Forms.View.Details;
        this.lvwAvailableTracks.DoubleClick += new System.EventHandler(this.lvwAvailableTracks_DoubleClick);
        this.lvwAvailableTracks.SelectedIndexChanged += new System.EventHandler(this.lvwAvailableTracks_SelectedIndexChanged);
        // 
        // Track
        // 
        this.Track.Text = "Track";
        this.Track.Width = 62;
        // 
        // Length
        // 
        this.Length.Text = "Length";
        this.Length.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.Length.Width = 93;
        // 
        // Type
        // 
        this.Type.Text = "Type";
        // 
        // panelBack
        // 
        this.panelBack.BackColor = System.Drawing.Color.Transparent;
        this.panelBack.Controls.Add(this.btnCancelX);
        this.panelBack.Controls.Add(this.btnOKX);
        this.panelBack.Controls.Add(this.pictureButtonClose);
        this.panelBack.Controls.Add(this.cmbCDDriveX);
        this.panelBack.Controls.Add(this.lvwAvailableTracks);
        this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBack.Location = new System.Drawing.Point(0, 0);
        this.panelBack.Name = "panelBack";
        this.panelBack.Size = new System.Drawing.Size(540, 304);
        this.panelBack.TabIndex = 9;
        this.panelBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseUp);
        this.panelBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseMove);
        this.panelBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBack_MouseDown);
        // 
        // btnCancelX
        // 
        this.btnCancelX.BackColor = System.Drawing.Color.Transparent;
        this.btnCancelX.BackColorDisabled = System.Drawing.Color.Transparent;
        this.btnCancelX.BackColorOver = System.Drawing.Color.DarkBlue;
        this.btnCancelX.BackColorPressed = System.Drawing.Color.Blue;
        this.btnCancelX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCancelX.ForeColorDisabled = System.Drawing.Color.DarkGray;
        this.btnCancelX.ForeColorOver = System.Drawing.Color.LightYellow;
        this.btnCancelX.ForeColorPressed = System.Drawing.Color.Yellow;
        this.btnCancelX.ImageDefault = null;
        this.btnCancelX.ImageDisabled = null;
        this.btnCancelX.ImageNormal = null;
        this.btnCancelX.ImageOver = null;
        this.btnCancelX.ImagePressed = null;
        this.btnCancelX.Location = new System.Drawing.Point(416, 253);
        this.btnCancelX.Name = "btnCancelX";
        this.btnCancelX.Size = new System.Drawing.Size(97, 30);
        this.btnCancelX.TabIndex = 8;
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
        this.btnOKX.Location = new System.Drawing.Point(336, 253);
        this.btnOKX.Name = "btnOKX";
        this.btnOKX.Size = new System.Drawing.Size(69, 30);
        this.btnOKX.TabIndex = 7;
        this.btnOKX.Text = "OK";
        this.btnOKX.Click += new System.EventHandler(this.btnOK_Click);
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
        this.pictureButtonClose.Location = new System.Drawing.Point(518, 7);
        this.pictureButtonClose.Name = "pictureButtonClose";
        this.pictureButtonClose.Size = new System.Drawing.Size(12, 12);
        this.pictureButtonClose.TabIndex = 22;
        this.pictureButtonClose.TabStop = false;
        this.pictureButtonClose.Text = "x";
        this.pictureButtonClose.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // cmbCDDriveX
        // 
        this.cmbCDDriveX.BackColor = System.Drawing.Color.White;
        this.cmbCDDriveX.ColorBackgroundSelected = System.Drawing.Color.Black;
        this.cmbCDDriveX.ColorBorder = System.Drawing.Color.Black;
        this.cmbCDDriveX.ColorForegroundDisabled = System.Drawing.Color.Gray;
        this.cmbCDDriveX.ColorTextSelected = System.Drawing.Color.White;
        this.cmbCDDriveX.Cursor = System.Windows.Forms.Cursors.Hand;
        this.cmbCDDriveX.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cmbCDDriveX.ImageDisabled = null;
        this.cmbCDDriveX.ImageNormal = null;
        this.cmbCDDriveX.ImageOver = null;
        this.cmbCDDriveX.ImagePressed = null;
        this.cmbCDDriveX.Location = new System.Drawing.Point(83, 41);
        this.cmbCDDriveX.Name = "cmbCDDriveX";
        this.cmbCDDriveX.Size = new System.Drawing.Size(431, 21);
        this.cmbCDDriveX.TabIndex = 6;
        this.cmbCDDriveX.SelectedIndexChanged += new System.EventHandler(this.cmbCDDrive_SelectedIndexChanged);
        // 
        // frmSelectCDTrack
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.Color.Lime;
        this.ClientSize = new System.Drawing.Size(540, 304);
        this.Controls.Add(this.panelBack);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmSelectCDTrack";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Ringtone Ripper - Select CD Track";
        this.TransparencyKey = System.Drawing.Color.Lime;
        this.Load += new System.EventHandler(this.frmSelectCDTrack_Load);
        this.panelBack.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #region "Properties"
    public int SelectedDuration
    {
        get
        {
            return _SelectedDuration;
        }
        set
        {
            _SelectedDuration = value;
        }
    }
    public int SelectedTrack
    {
        get
        {
            return _SelectedTrack;
        }
        set
        {
            _SelectedTrack = value;
        }
    }
    public char SelectedDrive
    {
        get
        {
            return _SeletedDrive;
        }
        set
        {
            _SeletedDrive = value;
        }
    }
    #endregion "Properties"

    private void frmSelectCDTrack_Load(object sender, System.EventArgs e)
    {
        // Get drive letters.
        char[] DriveLetters = Ripper.CDDrive.GetCDDriveLetters();
        
        // The selection is reset on every load, so values left over from an earlier showing are
        // not reported again.
        this.SelectedTrack = -1;
        this.SelectedDuration = 0;
        this.SelectedDrive = ' ';

        btnOKX.Enabled = false;
        lvwAvailableTracks.Items.Clear();
        m_Durations.Clear();

        // Load drive letters into combo box for user selection.
        cmbCDDriveX.Items.Clear();

        foreach (char ch in DriveLetters)
        {
            cmbCDDriveX.Items.Add(ch.ToString());
        }

        if (cmbCDDriveX.Items.Count > 0)
        {
            // Setting the index raises SelectedIndexChanged, which lists the tracks of the first
            // drive without a separate call.
            cmbCDDriveX.SelectedIndex = 0;
        } 
        else
        {
            // With no drive letters, the track list is disabled and OK stays off, so the user can
            // only cancel.
            lvwAvailableTracks.Enabled = false;
            btnOKX.Enabled = false;
        }
    }

    public void ListTracks(char Drive)
    {
        Ripper.CDDrive CDDrive1 = new Ripper.CDDrive();

        btnOKX.Enabled = false;
        lvwAvailableTracks.Items.Clear();
        m_Durations.Clear();

        // Only an opened drive is closed and disposed in the finally block. On a failed open, the
        // list stays empty and a message is shown.
        if (CDDrive1.Open(Drive))
        {
            try
            {
                if (CDDrive1.IsCDReady())
                {
                    if (CDDrive1.Refresh())
                    {
                        int NumTracks = CDDrive1.GetNumTracks();

                        long TrackSize;
                        int TrackDuration;
                        ListViewItem itmX;

                        // Tracks are numbered from 1, so row i - 1 and m_Durations[i - 1] both
                        // describe track i.
                        for (int i = 1; i <= NumTracks; i++)
                        {
                            TrackSize = CDDrive1.TrackSize(i);
                            // The track size is cast to uint before it is converted to a duration.
                            TrackDuration = StaticHelpers.GetDurationFromSizeForCDTrack((uint)TrackSize);

                            // Keep these in a parallel array.
                            m_Durations.Add(TrackDuration);

                            itmX = new ListViewItem(
                                new string[] { i.ToString(), TrackDuration.ToString(), CDDrive1.IsAudioTrack(i) ? "audio" : "data" });

                            if (CDDrive1.IsAudioTrack(i))
                            {
                                // OK turns on as soon as any listed track reports audio; if every
                                // track reports data, it stays disabled.
                                btnOKX.Enabled = true;
                            }

                            lvwAvailableTracks.Items.Add(itmX);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Just close it.
            }
            finally
            {
                // This runs on success and after any exception that the catch swallows, so a
                // failure partway through leaves the rows already added and still releases the
                // drive.
                CDDrive1.Close();
                CDDrive1.Dispose();
                CDDrive1 = null;
            }
        }
        else
        {
            if (MessageBoxX != null)
            {
                MessageBoxX.Show("CD drive could not be opened");
            }
            else
            {
                MessageBox.Show("CD drive could not be opened");
            }
            btnOKX.Enabled = false;
        }
    }


    private void cmbCDDrive_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (cmbCDDriveX.SelectedIndex >= 0)
        {
            // The first character of the combo text is taken as the drive letter.
            ListTracks(cmbCDDriveX.Text.ToCharArray()[0]);
        }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
        CreateTrack();
    }

    private void CreateTrack() {
        // Both a track row and a drive must be selected; otherwise the user is prompted and the
        // dialog stays open.
        if (lvwAvailableTracks.SelectedItems.Count > 0 && cmbCDDriveX.SelectedIndex > -1)
        {
            // If the row has no matching duration entry, the duration falls back to 0.
            if (lvwAvailableTracks.SelectedItems[0].Index >= 0 && lvwAvailableTracks.SelectedItems[0].Index < m_Durations.Count) {
                SelectedDuration = (int)m_Durations[lvwAvailableTracks.SelectedItems[0].Index];
            } else {
                SelectedDuration = 0;
            }

            // For example, choosing the third row (Index 2) gives SelectedTrack 3 and
            // SelectedDuration m_Durations[2].
            SelectedTrack = lvwAvailableTracks.SelectedItems[0].Index + 1;
            SelectedDrive = cmbCDDriveX.SelectedItem.ToString().ToCharArray()[0];

            this.DialogResult = DialogResult.OK;
            // Hiding rather than closing keeps this form object alive, so its Selected* properties
            // stay readable after the dialog returns.
            this.Hide();
        }
        else
        {
            if (MessageBoxX != null)
            {
                MessageBoxX.Show("Please select a CD Track to continue.", "Ringtone Ripper");
            }
            else
            {
                MessageBox.Show("Please select a CD Track to continue.", "Ringtone Ripper");
            }
        }

    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        // Cancel clears the track and drive but leaves SelectedDuration at its last value.
        SelectedTrack = -1;
        SelectedDrive = ' ';
        this.Hide();
    }

    private void lvwAvailableTracks_SelectedIndexChanged(object sender, System.EventArgs e)
    {

    }

    private void lvwAvailableTracks_DoubleClick(object sender, System.EventArgs e)
    {
        CreateTrack();
    }

    #region MoveForm
    bool panelBack_mouseDownFlag = false;
    System.Drawing.Point panelBack_ptStart;

    private void panelBack_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // The press point is kept in panel coordinates and serves as the anchor for every
            // later move.
            panelBack_mouseDownFlag = true;
            panelBack_ptStart.X = e.X;
            panelBack_ptStart.Y = e.Y;
            this.Cursor = Cursors.SizeAll;
        }
    }

    private void panelBack_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            panelBack_mouseDownFlag = false;
            this.Cursor = Cursors.Default;
        }
    }

    private void panelBack_MouseMove(object sender, MouseEventArgs e)
    {
        if (panelBack_mouseDownFlag)
        {
            // Must constantly update the position of this form
            // relative the first mouse down posistion.
            this.Left = this.Left + (e.X - panelBack_ptStart.X);
            // For example, with the press at (10,10) and the pointer now at (15,12), the form
            // moves 5 right and 2 down. That move brings the pointer back to (10,10) inside the
            // panel, so the same anchor keeps working.
            this.Top = this.Top + (e.Y - panelBack_ptStart.Y);
        }
    }
    #endregion MoveForm

    public bool LoadFormSkin(string SkinID)
    {
        // Skin the form.
        if (SkinID == "")
        {
            // An empty skin ID returns false without any message.
            return false;
        }

        ResourceRetriever RetSkinResources = null;
        try
        {
            // Load skin resources into memory.
            RetSkinResources = new ResourceRetriever(StaticHelpers.GetSkinResourceFileWithPath());
        }
        catch (Exception Ex)
        {
            System.Windows.Forms.MessageBox.Show(Ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        if ((RetSkinResources == null))
        {
            // Each loading step shows its own error and returns false, so the order is fixed:
            // resource file, then Skins.xml, then the skin entry for this form, then a validity
            // check.
            return false;
        }

        XmlDocument SkinsConfig = null;
        try
        {
            SkinsConfig = RetSkinResources.LoadXML("Skins.xml");
        }
        catch (Exception Ex)
        {
            System.Windows.Forms.MessageBox.Show(Ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        if ((SkinsConfig == null))
        {
            return false;
        }

        RRSkins.SkinHelper SkinHlpr = new SkinHelper(SkinsConfig);

        if (!SkinHlpr.LoadSelectCDTrackForm(SkinID))
        {
            MessageBox.Show("Unable to load skin for SelectCDTrack Form!", "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return false;
        }

        if (!SkinHlpr.Skin.SelectCDTrackForm.IsValid())
        {
            MessageBox.Show("Invalid or missing data for SelectCDTrack Form!", "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return false;
        }

        // Any failure while assigning images to the background, buttons, drive combo or track list
        // returns false after an error message. Assignments made before the failure remain on the
        // controls.
        try
        {
            // Skin form.
            SkinAssignHelper.AssignBGPicToPanel(this.panelBack, SkinHlpr.Skin.SelectCDTrackForm, RetSkinResources);

            // Buttons.
            SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.pictureButtonClose, SkinHlpr.Skin.SelectCDTrackForm.CloseButton, RetSkinResources);
            SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.btnCancelX, SkinHlpr.Skin.SelectCDTrackForm.CancelButton, RetSkinResources);
            SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(this.btnOKX, SkinHlpr.Skin.SelectCDTrackForm.OKButton, RetSkinResources);

            // Controls.
            SkinAssignHelper.AssigBaseDropdownToPicButtCbx(this.cmbCDDriveX, SkinHlpr.Skin.SelectCDTrackForm.CDDriveDropdown, RetSkinResources);
            SkinAssignHelper.AssignBaseListBoxToListView(this.lvwAvailableTracks, SkinHlpr.Skin.SelectCDTrackForm.TrackList, RetSkinResources);
        }
        catch (Exception Ex)
        {
            MessageBox.Show(Ex.Message, "Ringtone Ripper", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return false;
        }
        return true;

    }
}

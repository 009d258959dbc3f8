/*
 * Shows a borderless, always-on-top About dialog with the product version, two links and a skin
 * loaded from the skin resource file. The form has no title bar, so the panel's mouse handlers
 * move it using a shared flag and grab point: MouseDown sets them, MouseMove shifts the form while
 * the flag is set, and MouseUp clears it. LoadFormSkin reads Skins.xml through a resource
 * retriever, checks the About section, then paints the panel, buttons and links, returning false
 * at the first failed step. Both buttons close the dialog, and the links start a URL with
 * Process.Start and swallow any error.
 */
namespace Ringtone_Ripper;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Lime is the transparency key, so lime in the skin background becomes see-through.
/// </summary>
public class frmAbout : Form
{
    /// <summary>
    /// Its design-time text "Version" is replaced in frmAbout_Load with the file's product version.
    /// </summary>
    internal Label lblVersion;
    internal Label lblName;
    private Panel panelBack;
    private IxsaLin.PictureButton btnDoneX;
    private LinkLabel linkLabelSF;
    private IxsaLin.PictureButton pictureButtonClose;
    internal Label label1;
    internal Label label2;
    internal Label label3;
    private PictureBox pictureBox1;
    private LinkLabel linkLabelCS;

    public frmAbout()
    {
        InitializeComponent();
    }
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    /// <summary>
    /// The debugger steps over this generated layout code rather than into it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.Resources.ResourceManager(typeof(frmAbout));
        lblName = new Label();
        lblVersion = new Label();
        panelBack = new Panel();
        linkLabelCS = new LinkLabel();
        label3 = new Label();
        label2 = new Label();
        label1 = new Label();
        pictureButtonClose = new IxsaLin.PictureButton();
        linkLabelSF = new LinkLabel();
        btnDoneX = new IxsaLin.PictureButton();
        pictureBox1 = new PictureBox();
        panelBack.SuspendLayout();
        SuspendLayout();
        //
        //lblName
        //
        lblName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblName.Location = new Point(20, 100);
        lblName.Name = "lblName";
        lblName.Size = new Size(182, 28);
        lblName.TabIndex = 5;
        lblName.Text = "Ringtone Ripper is a product of Fabrikam Labs, Inc.";
        //
        //lblVersion
        //
        lblVersion.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblVersion.Location = new Point(251, 100);
        lblVersion.Name = "lblVersion";
        lblVersion.Size = new Size(59, 28);
        lblVersion.TabIndex = 4;
        lblVersion.Text = "Version";
        //
        //panelBack
        //
        panelBack.BackColor = Color.Transparent;
        panelBack.Controls.Add(pictureBox1);
        panelBack.Controls.Add(linkLabelCS);
        panelBack.Controls.Add(label3);
        panelBack.Controls.Add(label2);
        panelBack.Controls.Add(label1);
        panelBack.Controls.Add(pictureButtonClose);
        panelBack.Controls.Add(linkLabelSF);
        panelBack.Controls.Add(btnDoneX);
        panelBack.Controls.Add(lblVersion);
        panelBack.Controls.Add(lblName);
        panelBack.Dock = DockStyle.Fill;
        panelBack.Location = new Point(0, 0);
        panelBack.Name = "panelBack";
        panelBack.Size = new Size(320, 252);
        panelBack.TabIndex = 7;
        panelBack.MouseUp += new MouseEventHandler(panelBack_MouseUp);
        panelBack.MouseMove += new MouseEventHandler(panelBack_MouseMove);
        panelBack.MouseDown += new MouseEventHandler(panelBack_MouseDown);
        //
        //linkLabelCS
        //
        linkLabelCS.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        linkLabelCS.Location = new Point(51, 133);
        linkLabelCS.Name = "linkLabelCS";
        linkLabelCS.Size = new Size(28, 15);
        linkLabelCS.TabIndex = 28;
        linkLabelCS.TabStop = true;
        linkLabelCS.Text = "here";
        linkLabelCS.TextAlign = ContentAlignment.BottomCenter;
        linkLabelCS.Click += new EventHandler(linkLabelCS_Click);
        //
        //label3
        //
        label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        label3.Location = new Point(20, 159);
        label3.Name = "label3";
        label3.Size = new Size(285, 27);
        label3.TabIndex = 27;
        label3.Text = "Portions of this software make use of the LAME MP3 source code as licensed under the GPL license.";
        //
        //label2
        //
        label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        label2.Location = new Point(78, 134);
        label2.Name = "label2";
        label2.Size = new Size(121, 14);
        label2.TabIndex = 26;
        label2.Text = "for customer support";
        //
        //label1
        //
        label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        label1.Location = new Point(20, 134);
        label1.Name = "label1";
        label1.Size = new Size(37, 14);
        label1.TabIndex = 25;
        label1.Text = "Click";
        //
        //pictureButtonClose
        //
        pictureButtonClose.BackColor = Color.Transparent;
        pictureButtonClose.BackColorDisabled = Color.Transparent;
        pictureButtonClose.BackColorOver = Color.DarkBlue;
        pictureButtonClose.BackColorPressed = Color.Blue;
        pictureButtonClose.Cursor = Cursors.Hand;
        pictureButtonClose.DialogResult = DialogResult.Cancel;
        pictureButtonClose.ForeColorDisabled = Color.DarkGray;
        pictureButtonClose.ForeColorOver = Color.LightYellow;
        pictureButtonClose.ForeColorPressed = Color.Yellow;
        pictureButtonClose.ImageDefault = null;
        pictureButtonClose.ImageDisabled = null;
        pictureButtonClose.ImageNormal = null;
        pictureButtonClose.ImageOver = null;
        pictureButtonClose.ImagePressed = null;
        pictureButtonClose.Location = new Point(300, 8);
        pictureButtonClose.Name = "pictureButtonClose";
        pictureButtonClose.Size = new Size(12, 12);
        pictureButtonClose.TabIndex = 24;
        pictureButtonClose.TabStop = false;
        pictureButtonClose.Text = "x";
        pictureButtonClose.Click += new EventHandler(btnDone_Click);
        //
        //linkLabelSF
        //
        linkLabelSF.Location = new Point(16, 222);
        linkLabelSF.Name = "linkLabelSF";
        linkLabelSF.Size = new Size(289, 15);
        linkLabelSF.TabIndex = 7;
        linkLabelSF.TabStop = true;
        linkLabelSF.Text = "User Interface Design By: Contoso Design Studio, Inc.";
        linkLabelSF.TextAlign = ContentAlignment.BottomCenter;
        linkLabelSF.Click += new EventHandler(linkSF_clicked);
        //
        //btnDoneX
        //
        btnDoneX.BackColor = Color.Transparent;
        btnDoneX.BackColorDisabled = Color.Transparent;
        btnDoneX.BackColorOver = Color.DarkBlue;
        btnDoneX.BackColorPressed = Color.Blue;
        btnDoneX.Cursor = Cursors.Hand;
        btnDoneX.ForeColorDisabled = Color.DarkGray;
        btnDoneX.ForeColorOver = Color.LightYellow;
        btnDoneX.ForeColorPressed = Color.Yellow;
        btnDoneX.ImageDefault = null;
        btnDoneX.ImageDisabled = null;
        btnDoneX.ImageNormal = null;
        btnDoneX.ImageOver = null;
        btnDoneX.ImagePressed = null;
        btnDoneX.Location = new Point(122, 193);
        btnDoneX.Name = "btnDoneX";
        btnDoneX.Size = new Size(77, 24);
        btnDoneX.TabIndex = 3;
        btnDoneX.Text = "Done";
        btnDoneX.Click += new EventHandler(btnDone_Click);
        //
        //pictureBox1
        //
        pictureBox1.Image = (Image)(resources.GetObject("pictureBox1.Image"));
        pictureBox1.Location = new Point(17, 67);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(50, 21);
        pictureBox1.TabIndex = 29;
        pictureBox1.TabStop = false;
        //
        //frmAbout
        //
        AutoScaleBaseSize = new Size(5, 13);
        BackColor = Color.Lime;
        ClientSize = new Size(320, 252);
        Controls.Add(panelBack);
        FormBorderStyle = FormBorderStyle.None;
        Icon = (Icon)(resources.GetObject("$this.Icon"));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmAbout";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Ringtone Ripper - About";
        TopMost = true;
        TransparencyKey = Color.Lime;
        Load += new EventHandler(frmAbout_Load);
        panelBack.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Drag state for moving the borderless window; the start point is in panelBack client
    /// coordinates.
    /// </summary>
    private bool panelBack_mouseDownFlag;
    private Point panelBack_ptStart;
    private void frmAbout_Load(object sender, System.EventArgs e)
    {
        // Shows the product version of the executing assembly's file, not its assembly version.
        FileVersionInfo oInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        lblVersion.Text = "Version " + oInfo.ProductVersion;
    }

    /// <summary>
    /// Both the small "x" button and the Done button are wired to this handler.
    /// </summary>
    private void btnDone_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnCheckForUpdates_Click(object sender, EventArgs e)
    {

    }

    private void panelBack_MouseDown(object sender, MouseEventArgs e)
    {
        // Only the left button starts a drag, so other buttons leave the drag state unchanged.
        if (e.Button == MouseButtons.Left)
        {
            panelBack_mouseDownFlag = true;
            panelBack_ptStart.X = e.X;
            panelBack_ptStart.Y = e.Y;
            // Setting the form's cursor shows a move cursor for as long as the drag lasts.
            Cursor = Cursors.SizeAll;
        }
    }

    private void panelBack_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // Clearing the flag stops MouseMove from shifting the form until the next left press.
            panelBack_mouseDownFlag = false;
            Cursor = Cursors.Default;
        }
    }

    private void panelBack_MouseMove(object sender, MouseEventArgs e)
    {
        // Only set by a left-button press on the panel itself; presses on child controls never
        // start a drag.
        if (panelBack_mouseDownFlag)
        {
            // Moves the form by how far the cursor has drifted from the grab point. The grab point
            // stays fixed in panel coordinates, so each move brings the cursor back over it, e.g.
            // grab at (10,10), move to (15,12), form shifts 5 right and 2 down.
            Left += e.X - panelBack_ptStart.X;
            Top += e.Y - panelBack_ptStart.Y;
        }
    }

    private void linkSF_clicked(object sender, EventArgs e)
    {
        // Launch failures are ignored so a missing browser never breaks the dialog.
        try
        {
            string uri = "http://www.contoso-design.example";
            Process.Start(uri);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Applies the About skin from the skin resource file. Returns false on an empty ID or any
    /// failed step; most failures also show a message box. A null SkinID is not rejected here.
    /// </summary>
    public bool LoadFormSkin(string SkinID)
    {
        // Returns before any file is opened, so an empty ID fails without a message box.
        if ((SkinID == ""))
        {
            return false;
        }

        RRHelpers.ResourceRetriever resRet = null;
        try
        {
            // If the constructor throws, for example because the skin file cannot be found, the
            // message is shown and resRet stays null, which the check below turns into false.
            resRet = new RRHelpers.ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        if (resRet == null)
        {
            return false;
        }

        XmlDocument xmlRes = null;
        try
        {
            // Any exception while loading leaves xmlRes null, which is handled the same way as a
            // failed retriever.
            xmlRes = resRet.LoadXML("Skins.xml");
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        if ((xmlRes == null))
        {
            return false;
        }

        RRSkins.SkinHelper skinHelper = new RRSkins.SkinHelper(xmlRes);
        if (!skinHelper.LoadAboutForm(SkinID))
        {
            MessageBox.Show("Unable to load skin for About Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        // A skin that loads can still lack About form data; check before assigning any element.
        if (!skinHelper.Skin.AboutForm.IsValid())
        {
            MessageBox.Show("Invalid or missing data for About Form!", "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }
        //Apply skin elements to form
        try
        {
            // The background is applied first, then the close button, the Done button and the
            // links. An exception stops the remaining assignments but keeps the ones already
            // applied, so the form can end up partly skinned.
            RRSkins.SkinAssignHelper.AssignBGPicToPanel(panelBack, skinHelper.Skin.AboutForm, resRet);
            RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(pictureButtonClose, skinHelper.Skin.AboutForm.CloseButton, resRet);
            RRSkins.SkinAssignHelper.AssignBaseButtonSkinToPictButtonOb(btnDoneX, skinHelper.Skin.AboutForm.DoneButton, resRet);
            RRSkins.SkinAssignHelper.AssignBaseLinkSkinToLinkLabelOb(linkLabelSF, skinHelper.Skin.AboutForm.Link, resRet);
            // Both links share one link skin.
            RRSkins.SkinAssignHelper.AssignBaseLinkSkinToLinkLabelOb(linkLabelCS, skinHelper.Skin.AboutForm.Link, resRet);
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message, "Ringtone Ripper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }
        return true;
    }

    private void linkLabelCS_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The support URL is read from settings on each click. A missing setting or a failed
            // launch is swallowed, the same as for the other link.
            string uri = RRHelpers.StaticHelpers.GetSettingsString("SupportURL");
            Process.Start(uri);
        }
        catch
        {
        }
    }
}

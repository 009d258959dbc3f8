/*
 * Opens frmMain through AppHost and checks what it sets up: the skin, the installation statistic,
 * first-run settings, menus, the source choice, Change Theme, message boxes and About. Dialogs
 * answers the modal windows opened meanwhile; a null handler leaves them all to Dialogs. Settings
 * such as the chosen skin outlast a window, so several tests open a second main window to check
 * what is remembered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CS_Ringtone_Ripper;
using IxsaLin;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// The main window as modMain opens it: skin, installation report, menus, source, Change Theme.
	/// </summary>
	public class MainWindowTests
	{
		[Fact]
		public void OpensSkinnedAndReportsTheInstallationOnce()
		{
			AppHost.FreshUser(true);
			// Two windows are opened below, yet the statistic "1" may rise by only one.
			int before = AppHost.CountStatistics("1");
			using (new Dialogs(null))
			{
				frmMain main = AppHost.OpenMain();
				Assert.Equal("Blue", Ui.Field<string>(main, "m_strCurrentSkinID"));
				Assert.NotNull(Ui.Field<Panel>(main, "panelBack").BackgroundImage);
				Assert.NotNull(Ui.Field<PictureButton>(main, "btnConvertX").ImageNormal);
				main.Dispose();
				AppHost.OpenMain().Dispose();
			}
			Assert.Equal(before + 1, AppHost.CountStatistics("1"));
		}

		[Fact]
		public void TheFirstRunOpensSettingsOnce()
		{
			// FreshUser(false) starts with the settings window not yet shown, so the first window
			// must open it.
			AppHost.FreshUser(false);
			using (Dialogs dialogs = new Dialogs(delegate(Form f) { f.DialogResult = DialogResult.Cancel; return true; }))
			{
				frmMain main = AppHost.OpenMain();
				// Pumping messages lets the settings window, which is not opened inside OpenMain,
				// appear before the counts are checked.
				AppHost.Pump(500);
				Assert.Single(dialogs.Opened);
				Assert.IsType<Ringtone_Ripper.frmOptions>(dialogs.Opened[0]);
				Assert.True(UserSettings.SettingsDisplayed);
				main.Dispose();
				AppHost.OpenMain().Dispose();
				// The second window finds SettingsDisplayed set, so it opens nothing more.
				Assert.Single(dialogs.Opened);
			}
		}

		[Fact]
		public void ChangeThemeReskinsAndIsRemembered()
		{
			AppHost.FreshUser(true);
			using (new Dialogs(null))
			{
				frmMain main = AppHost.OpenMain();
				// The top-left pixel of the background is compared before and after, as evidence
				// that a new skin image was applied.
				Color before = ((Bitmap)Ui.Field<Panel>(main, "panelBack").BackgroundImage).GetPixel(0, 0);
				Ui.Call(main, "buttonChangeTheme_Click", null, EventArgs.Empty);
				RRImageListPopup popup = Ui.Field<RRImageListPopup>(main, "imageSkinsPopup");
				AppHost.Pump(200);
				Assert.True(popup.Visible);
				// The second logo: cells are 64 + 2 * 16 wide.
				Ui.Click(popup, 96 + 40, 20);
				Assert.Equal("Green", Ui.Field<string>(main, "m_strCurrentSkinID"));
				Assert.NotEqual(before, ((Bitmap)Ui.Field<Panel>(main, "panelBack").BackgroundImage).GetPixel(0, 0));
				// The choice is written to the registry, which is why the next window opens green.
				Assert.Equal("Green", RRHelpers.StaticHelpers.ReadFromRegistry("DefaultSkin"));
				main.Dispose();
				main = AppHost.OpenMain();
				Assert.Equal("Green", Ui.Field<string>(main, "m_strCurrentSkinID"));
				main.Dispose();
			}
		}

		[Fact]
		public void ASkinsAttributesAreReadInAnyOrder()
		{
			RRHelpers.ResourceRetriever resources = new RRHelpers.ResourceRetriever(RRHelpers.StaticHelpers.GetSkinResourceFileWithPath());
			System.Xml.XmlDocument xml = resources.LoadXML("Skins.xml");
			System.Xml.XmlElement blue = (System.Xml.XmlElement)xml.SelectSingleNode("/skins/Skin[@ID='Blue']");
			// Remove returns the ID attribute and Append puts it back last, so the skin is parsed
			// with its attributes in a different order.
			blue.Attributes.Append(blue.Attributes.Remove(blue.Attributes["ID"]));
			RRSkins.SkinHelper skins = new RRSkins.SkinHelper(xml);
			Assert.True(skins.LoadAllForms("Blue"));
			Assert.Equal("1", skins.Skin.Default);
			Assert.True(skins.Skin.IsValid());
		}

		[Fact]
		public void MessageBoxesShowTheTitleAndTheirButtonsBelowTheText()
		{
			string title = null;
			bool below = false;
			using (new Dialogs(delegate(Form f)
			{
				title = f.Text;
				// SetupButtons is called directly, so the layout can be checked before the dialog
				// result is set.
				Ui.Call(f, "SetupButtons");
				below = Ui.Field<PictureButton>(f, "buttonYesX").Top >= Ui.Field<TextBox>(f, "textBoxMessage").Bottom;
				f.DialogResult = DialogResult.No;
				return true;
			}))
			{
				RRHelpers.MessageBoxHelper box = new RRHelpers.MessageBoxHelper();
				box.SetSkin("Blue");
				// The No set on the form comes back as the helper's Show result.
				Assert.Equal(DialogResult.No, box.Show("Replace the file?", "Ringtone Ripper", MessageBoxButtons.YesNo));
			}
			Assert.Equal("Ringtone Ripper", title);
			Assert.True(below);
		}

		[Fact]
		public void AboutShowsTheProgramsVersion()
		{
			AppHost.FreshUser(true);
			string version = null;
			using (Dialogs dialogs = new Dialogs(delegate(Form f)
			{
				version = Ui.Field<Label>(f, "lblVersion").Text;
				f.Close();
				return true;
			}))
			{
				frmMain main = AppHost.OpenMain();
				Ui.Field<MenuItem>(main, "mnuAbout").PerformClick();
				Assert.IsType<Ringtone_Ripper.frmAbout>(dialogs.Opened[0]);
				Assert.Equal("Version 2.0.0.0", version);
				main.Dispose();
			}
		}

		[Fact]
		public void MenusAndSourceFollowTheSettings()
		{
			AppHost.FreshUser(true);
			using (new Dialogs(null))
			{
				frmMain main = AppHost.OpenMain();
				ContextMenu ome = Ui.Field<ContextMenu>(main, "m_FunStuffMenu");
				Assert.Equal(2, ome.MenuItems.Count);
				Assert.Equal("Free Wallpapers", ome.MenuItems[0].Text);
				Assert.Equal("Mobile Games", ome.MenuItems[1].Text);
				TextBox file = Ui.Field<TextBox>(main, "txtFileName");
				Ui.Field<PictureRadioButton>(main, "rbMP3X").Checked = true;
				// Checking the MP3 radio button sets the source to MP3 and clears the file box.
				Assert.Equal(frmMain.AvailableSources.MP3, main.CurrentSource);
				Assert.Equal("", file.Text);
				Ui.Field<MenuItem>(main, "mnuSourceCDTrack").PerformClick();
				// Choosing CD Track from the menu puts the placeholder in the file box and clears
				// TrackSelected.
				Assert.Equal("CD Track <None Selected>", file.Text);
				Assert.False(main.TrackSelected);
				main.Dispose();
			}
		}
	}
}

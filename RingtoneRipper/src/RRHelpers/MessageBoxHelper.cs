/*
 * Shows a message dialog through the skinned frmMessageBox form, building a new form and loading
 * its skin from the RRSkin.dll resource assembly on every Show call. SetSkin only stores the skin
 * ID that later loads use, so it has to be called before Show for that skin to apply. If any skin
 * step fails, each Show overload falls back to the standard MessageBox with the same arguments.
 */
using System;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using RRSkins;

namespace RRHelpers
{
	[DesignerCategory("Code")]
	public class MessageBoxHelper
	{
		//private members
		private CS_Ringtone_Ripper.frmMessageBox form = null;
		/// <summary>
		/// Stays empty until SetSkin is called, and is passed unchanged to the form's LoadFormSkin.
		/// </summary>
		private string		skinID = "";
		
		public MessageBoxHelper()
		{
		}

		public bool SetSkin(String strSkinID)
		{
			skinID = strSkinID;
			return true;
		}
		
		/// <summary>
		/// Any exception while creating the form, opening the resource assembly or reading
		/// Skins.xml ends in false, which sends the caller to the plain MessageBox.
		/// </summary>
		protected bool LoadFormSkin()
		{
			try
			{
				// The form left over from the previous Show is disposed before it is replaced, so
				// only the latest form is kept.
				if(form != null)
				{
					form.Dispose();
				}
				form = new CS_Ringtone_Ripper.frmMessageBox();
				ResourceRetriever resRet = new ResourceRetriever(StaticHelpers.GetSkinResourceFileWithPath()); 
				if(resRet == null)
					return false;
				System.Xml.XmlDocument xmlDoc = resRet.LoadXML("Skins.xml");
				SkinHelper skinsHelper = new SkinHelper(xmlDoc);				
				return (form.LoadFormSkin(skinID, resRet, skinsHelper));
			}
			catch
			{
			}
			return false;
		}

		public DialogResult Show(string strMessage, string strTitle, 
								MessageBoxButtons mbButtons, MessageBoxIcon mbIcon)
		{
			if(!LoadFormSkin())
				return MessageBox.Show(strMessage, strTitle, mbButtons, mbIcon);
			
			form.MessageX = strMessage;
			form.Text = strTitle;
			form.MessageBoxButtonsX = mbButtons;
			form.MessageBoxIconX = mbIcon;
			return form.ShowDialog();
		}
		
		/// <summary>
		/// The overloads that take no icon use Information, and those that take no buttons use OK,
		/// on the skinned form.
		/// </summary>
		public DialogResult Show(string strMessage, string strTitle, MessageBoxButtons mbButtons)
		{
			if(!LoadFormSkin())
				return MessageBox.Show(strMessage, strTitle, mbButtons);

			form.MessageX = strMessage;
			form.Text = strTitle;
			form.MessageBoxButtonsX = mbButtons;
			// set default icon
			form.MessageBoxIconX = MessageBoxIcon.Information;
			return form.ShowDialog();
		}
		
		public DialogResult Show(string strMessage, string strTitle)
		{
			if(!LoadFormSkin())
				return MessageBox.Show(strMessage, strTitle);

			form.MessageX = strMessage;
			form.Text = strTitle;
			// Set default button - OK
			form.MessageBoxButtonsX = MessageBoxButtons.OK;
			// set default icon
			form.MessageBoxIconX = MessageBoxIcon.Information;
			return form.ShowDialog();
		}
		
		public DialogResult Show(string strMessage)
		{
			if(!LoadFormSkin())
				return MessageBox.Show(strMessage);

			form.MessageX = strMessage;
			// Set default button - OK
			form.MessageBoxButtonsX = MessageBoxButtons.OK;
			// set default icon
			form.MessageBoxIconX = MessageBoxIcon.Information;
			return form.ShowDialog();
		}
		
	}
}

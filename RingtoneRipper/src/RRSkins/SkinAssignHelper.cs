/*
 * Static helpers copy a skin description onto a Windows Forms control. Colours come from
 * HTML-style strings through ColorTranslator.FromHtml, and images are loaded by name through the
 * ResourceRetriever passed in. Every method that sets images disposes the control's current image
 * before loading its replacement. It always replaces the normal-state image, and replaces an
 * optional state image (over, pressed, disabled) only when the skin names a file, otherwise
 * keeping the old one. Any failure inside a method reaches the caller as a System.Exception
 * holding only the original message, and the methods share no state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IxsaLin;
using RRHelpers;


namespace RRSkins
{
	/// <summary>
	/// Every method is static and the class declares no fields, so no instance is needed to use it.
	/// </summary>
	public class SkinAssignHelper
	{
		public SkinAssignHelper()
		{
		}
		
		/// <summary>
		/// Assigns names of backround picfiles (images) to panels,
		/// can not work int the way to change a colour.
		/// </summary>
		/// <param name="panelOb">panel</param>
		/// <param name="form">current skinform</param>
		/// <param name="rcManager">resourceManager</param>
		public static void AssignBGPicToPanel(Panel panelOb,
			BaseForm form,
			ResourceRetriever rcManager)
		{
			try
			{
				// The old background is disposed before the new one is loaded so its GDI+
				// resources are released. The picture name comes from the form's
				// BackgroundPicture, not from a panel-specific skin.
				if (panelOb.BackgroundImage!=null)
				{
					panelOb.BackgroundImage.Dispose();
				}
				panelOb.BackgroundImage = rcManager.LoadImage(form.BackgroundPicture);
			}
			catch(Exception ex)
			{
				// Rethrown as a plain Exception carrying the original message, so callers cannot
				// catch a more specific type from these helpers.
				throw new Exception(ex.Message);
			}

		}   
		
		
		/// <summary>
		/// PictureButtons are owner-drawn buttons.
		/// Their appearance is controlled by 4 or 5 picture files
		/// </summary>
		/// <param name="buttonOb">Picture button to assign new skin</param>
		/// <param name="buttonSkin">new skin</param>
		public static void AssignBaseButtonSkinToPictButtonOb(PictureButton buttonOb, 
			BaseButton buttonSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				if (buttonOb.ImageNormal != null)
				{
					buttonOb.ImageNormal.Dispose();
				}

				// ImageNormal is replaced unconditionally, so the skin must name a normal picture,
				// while the later states are optional.
				buttonOb.ImageNormal = rcManager.LoadImage(buttonSkin.PicNormal);

				// An empty PicOver (Length 0) keeps the button's current over image instead of
				// clearing it, so a skin without hover art inherits the previous skin's hover
				// picture. A null string throws here and ends in the catch.
				if (buttonSkin.PicOver.Length > 0) 
				{
					if (buttonOb.ImageOver != null)
					{
						buttonOb.ImageOver.Dispose();
					}
					buttonOb.ImageOver = rcManager.LoadImage(buttonSkin.PicOver);
				}

				if (buttonSkin.PicPressed.Length > 0) 
				{
					if (buttonOb.ImagePressed != null)
					{
						buttonOb.ImagePressed.Dispose();
					}


					buttonOb.ImagePressed = rcManager.LoadImage(buttonSkin.PicPressed);
				}

				// Same rule for the disabled picture: for example, PicDisabled "" leaves
				// ImageDisabled untouched.
				if (buttonSkin.PicDisabled.Length > 0) 
				{
					if (buttonOb.ImageDisabled != null)
					{
						buttonOb.ImageDisabled.Dispose();
					}

					buttonOb.ImageDisabled = rcManager.LoadImage(buttonSkin.PicDisabled);
				}


			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		}   
		
		/// <summary>
		/// assigns colors to the LinkLabel
		/// </summary>
		public static void AssignBaseLinkSkinToLinkLabelOb(LinkLabel linkOb, 
			BaseLink linkSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// FromHtml accepts forms such as "#0000FF", "#00F" or a colour name like "Blue".
				// An empty string gives Color.Empty, and unparsable text throws and is rewrapped
				// below.
				linkOb.LinkColor = ColorTranslator.FromHtml(linkSkin.LinkColor);
				
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		}   
		
		/// <summary>
		/// assigns a menuSkin to a PictureButton acting as Menu Button
		/// </summary>
		public static void AssignBaseMenuSkinToPictureButtonOb(PictureButton buttonOb, 
			BaseMenu menuSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// The eight colours are set one after another. If one string fails to parse, the
				// earlier ones stay applied and the later ones keep their previous values.
				buttonOb.BackColor = ColorTranslator.FromHtml(menuSkin.BackColor);
				buttonOb.BackColorOver = ColorTranslator.FromHtml(menuSkin.BackColorHover);
				buttonOb.BackColorPressed = ColorTranslator.FromHtml(menuSkin.BackColorPressed);
				// The disabled background reuses the skin's normal BackColor instead of a separate
				// entry.
				buttonOb.BackColorDisabled = ColorTranslator.FromHtml(menuSkin.BackColor);
				buttonOb.ForeColor = ColorTranslator.FromHtml(menuSkin.TextColor);
				buttonOb.ForeColorOver = ColorTranslator.FromHtml(menuSkin.TextColorHover);
				buttonOb.ForeColorDisabled = ColorTranslator.FromHtml(menuSkin.TextColorDisabled);
				buttonOb.ForeColorPressed = ColorTranslator.FromHtml(menuSkin.TextColorPressed);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}		
		
		/// <summary>
		/// assigns a skin to a RRSpecialMenuProvider
		/// </summary>
		/// <remarks>
		/// RRSpecialMenuProvider has following basic properties:
		/// BackColor (+Hover), BorderColor (+Hover), SeparatorColor,
		/// TextColor (+Hover+Disabled)
		/// </remarks>
		public static void AssignBaseMenuSkinToSpecialMenuProvider(RRSpecialMenuProvider rrSpecial, 
			BaseMenu menuSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// Unlike the PictureButton mapping, this one also carries the border and separator
				// colours and sets no pressed state.
				rrSpecial.BackColor = ColorTranslator.FromHtml(menuSkin.BackColor);
				rrSpecial.BackColorHover = ColorTranslator.FromHtml(menuSkin.BackColorHover);
				rrSpecial.BorderColor = ColorTranslator.FromHtml(menuSkin.BorderColor);
				rrSpecial.BorderColorHover = ColorTranslator.FromHtml(menuSkin.BorderColorHover);
				rrSpecial.SeparatorColor = ColorTranslator.FromHtml(menuSkin.SeparatorColor);
				rrSpecial.TextColor = ColorTranslator.FromHtml(menuSkin.TextColor);
				rrSpecial.TextColorDisabled = ColorTranslator.FromHtml(menuSkin.TextColorDisabled);
				rrSpecial.TextColorHover = ColorTranslator.FromHtml(menuSkin.TextColorHover);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}	
		
		/// <summary>
		/// assigns RadioButton skin to Pictureradiobutton
		/// </summary>
		/// <remarks>
		/// PictureRadioButton has:
		/// ImageNormalChecked/UnChecked
		/// ImageDisabledChecked/UnChecked
		/// ImageOverChecked/UnChecked
		/// </remarks>
		public static void AssignBaseRadioButtonToPictRadioButOb(PictureRadioButton buttonOb, 
			BaseRadioButton buttonChecked,
			BaseRadioButton buttonUnChecked,
			ResourceRetriever rcManager)
		{
			try
			{
				// Two skins feed one control: buttonChecked supplies the Checked images and
				// buttonUnChecked the UnChecked ones. Both normal images are always replaced, and
				// no pressed images are set.
				if (buttonOb.ImageNormalChecked != null)
				{
					buttonOb.ImageNormalChecked.Dispose();
				}

				buttonOb.ImageNormalChecked = rcManager.LoadImage(buttonChecked.PicNormal);

				if (buttonOb.ImageNormalUnChecked != null)
				{
					buttonOb.ImageNormalUnChecked.Dispose();
				}

				buttonOb.ImageNormalUnChecked = rcManager.LoadImage(buttonUnChecked.PicNormal);

				// Checked and unchecked optional states are handled independently. For example, a
				// checked skin with PicOver "" and an unchecked skin with PicOver set updates only
				// ImageOverUnChecked.
				if (buttonChecked.PicOver.Length > 0) 
				{
					if (buttonOb.ImageOverChecked != null)
					{
						buttonOb.ImageOverChecked.Dispose();
					}
					buttonOb.ImageOverChecked = rcManager.LoadImage(buttonChecked.PicOver);
				}

				if (buttonChecked.PicDisabled.Length > 0) 
				{
					if (buttonOb.ImageDisabledChecked != null)
					{
						buttonOb.ImageDisabledChecked.Dispose();
					}

					buttonOb.ImageDisabledChecked = rcManager.LoadImage(buttonChecked.PicDisabled);
				}

				if (buttonUnChecked.PicOver.Length > 0) 
				{
					if (buttonOb.ImageOverUnChecked != null)
					{
						buttonOb.ImageOverUnChecked.Dispose();
					}
					buttonOb.ImageOverUnChecked = rcManager.LoadImage(buttonUnChecked.PicOver);
				}

				if (buttonUnChecked.PicDisabled.Length > 0) 
				{
					if (buttonOb.ImageDisabledUnChecked != null)
					{
						buttonOb.ImageDisabledUnChecked.Dispose();
					}
					buttonOb.ImageDisabledUnChecked = rcManager.LoadImage(buttonUnChecked.PicDisabled);
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		} 	
		
		/// <summary>
		/// Apassignes BaseSliderBar skin to TransparentTrackBar
		/// </summary>
		/// <remarks>
		/// TransparentTrackBar has following props:
		/// BarColor/Disabled, KnobColor/Disabled, TrackerBorderColor/Disabled
		/// TrackerColor/Disabled
		/// </remarks>
		public static void AssignBaseSliderBarToTransTrackBar(TransparentTrackBar barOb, 
			BaseSliderBar barSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				barOb.BarColor = ColorTranslator.FromHtml(barSkin.BarColor);
				barOb.BarColorDisabled = ColorTranslator.FromHtml(barSkin.BarColorDisabled);
				// Convert.ToInt32 turns the skin value into an int: the text "128" becomes 128, a
				// null value gives 0, and non-numeric text throws.
				barOb.TransparencyBar = Convert.ToInt32(barSkin.BarTransparency);
				barOb.KnobColor = ColorTranslator.FromHtml(barSkin.KnobColor);
				barOb.KnobColorDisabled = ColorTranslator.FromHtml(barSkin.KnobColorDisabled);
				barOb.TrackerBorderColor = ColorTranslator.FromHtml(barSkin.TrackerBorderColor);
				barOb.TrackerBorderColorDisabled = ColorTranslator.FromHtml(barSkin.TrackerBorderColorDisabled);
				barOb.TrackerColor = ColorTranslator.FromHtml(barSkin.TrackerColor);
				barOb.TrackerColorDisabled = ColorTranslator.FromHtml(barSkin.TrackerColorDisabled);
				barOb.TransparencyTracker = Convert.ToInt32(barSkin.TrackerTransparency);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		} 	
		
		/// <summary>
		/// assigns BaseSpin skin to UpDownPicButtonControl
		/// </summary>
		/// <remarks>
		/// UpDownPicButtonControl has following special props:
		/// ImageUpDownNormal/Disabled
		/// ImageUpArrowOver, Pressed
		/// ImageDownArrowOver, Pressed
		/// </remarks>
		public static void AssigBaseSpinToUpDownPicBut(UpDownPicButtonControl buttonOb, 
			BaseSpin spinSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// Colours are set before any image work, so an image that fails to load leaves the
				// new colours in place.
				buttonOb.BackColor = ColorTranslator.FromHtml(spinSkin.BackColor);
				buttonOb.BorderColor = ColorTranslator.FromHtml(spinSkin.BorderColor);
				buttonOb.ForeColor = ColorTranslator.FromHtml(spinSkin.TextColor);

				if (buttonOb.ImageUpDownNormal != null)
				{
					buttonOb.ImageUpDownNormal.Dispose();
				}
				// One normal image serves both arrows; only the hover and pressed states have
				// separate up and down pictures.
				buttonOb.ImageUpDownNormal = rcManager.LoadImage(spinSkin.UpDownArrowsPicNormal);

				
				// Each optional arrow image follows the same rule: an empty name keeps the current
				// image, and a non-empty one disposes it and loads the new file.
				if (spinSkin.UpDownArrowsPicDisabled.Length > 0)
				{
					if (buttonOb.ImageUpDownDisabled != null)
					{
						buttonOb.ImageUpDownDisabled.Dispose();
					}
					buttonOb.ImageUpDownDisabled = rcManager.LoadImage(spinSkin.UpDownArrowsPicDisabled);
				}

				if (spinSkin.UpDownArrowsPicDownOver.Length > 0) 
				{
					if (buttonOb.ImageDownArrowOver != null)
					{
						buttonOb.ImageDownArrowOver.Dispose();
					}
					buttonOb.ImageDownArrowOver = rcManager.LoadImage(spinSkin.UpDownArrowsPicDownOver);
				}

				if (spinSkin.UpDownArrowsPicDownPressed.Length > 0) 
				{
					if (buttonOb.ImageDownArrowPressed != null)
					{
						buttonOb.ImageDownArrowPressed.Dispose();
					}

					buttonOb.ImageDownArrowPressed = rcManager.LoadImage(spinSkin.UpDownArrowsPicDownPressed);
				}

				if (spinSkin.UpDownArrowsPicUpOver.Length > 0) 
				{
					if (buttonOb.ImageUpArrowOver != null)
					{
						buttonOb.ImageUpArrowOver.Dispose();
					}
					buttonOb.ImageUpArrowOver = rcManager.LoadImage(spinSkin.UpDownArrowsPicUpOver);
				}

				if (spinSkin.UpDownArrowsPicUpPressed.Length > 0) 
				{
					if (buttonOb.ImageUpArrowPressed != null)
					{
						buttonOb.ImageUpArrowPressed.Dispose();
					}
					buttonOb.ImageUpArrowPressed = rcManager.LoadImage(spinSkin.UpDownArrowsPicUpPressed);
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		} 	
		
		/// <summary>
		/// Asigns tbSkin to Textbox
		/// </summary>
		public static void AssigBaseTextBoxToTextBox(TextBox tbOb, 
			BaseTextBox tbSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// TextBox and RichTextBox receive the same two colours from one BaseTextBox skin;
				// the two methods differ only in the control type.
				tbOb.BackColor = ColorTranslator.FromHtml(tbSkin.BackColor);
				tbOb.ForeColor = ColorTranslator.FromHtml(tbSkin.TextColor);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		} 	
		
		/// <summary>
		/// Asigns tbSkin to RichTextBox
		/// </summary>
		public static void AssigBaseTextBoxToRichTextBox(RichTextBox tbOb, 
			BaseTextBox tbSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				tbOb.BackColor = ColorTranslator.FromHtml(tbSkin.BackColor);
				tbOb.ForeColor = ColorTranslator.FromHtml(tbSkin.TextColor);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}

		} 
		
		/// <summary>
		/// Asigns skin DropDownSkin to the ComboBox
		/// </summary>
		public static void AssigBaseDropdownToPicButtCbx(PictureButtonCombo cbxOb, 
			BaseDropdown ddSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// The combo uses its own property names: BorderColor goes to ColorBorder,
				// BackColorSelected to ColorBackgroundSelected, and TextColorDisabled to
				// ColorForegroundDisabled.
				cbxOb.BackColor = ColorTranslator.FromHtml(ddSkin.BackColor);
				cbxOb.ColorBorder = ColorTranslator.FromHtml(ddSkin.BorderColor);
				cbxOb.ForeColor = ColorTranslator.FromHtml(ddSkin.TextColor);
				cbxOb.ColorBackgroundSelected = ColorTranslator.FromHtml(ddSkin.BackColorSelected);
				cbxOb.ColorForegroundDisabled = ColorTranslator.FromHtml(ddSkin.TextColorDisabled);
				cbxOb.ColorTextSelected = ColorTranslator.FromHtml(ddSkin.TextColorSelected);

				if (cbxOb.ImageNormal != null)
				{
					cbxOb.ImageNormal.Dispose();
				}
				// The normal picture is always reloaded, while the disabled, over and pressed
				// pictures are optional and checked in that order.
				cbxOb.ImageNormal = rcManager.LoadImage(ddSkin.PicNormal);
				
				if (ddSkin.PicDisabled.Length > 0) 
				{
					if (cbxOb.ImageDisabled != null)
					{
						cbxOb.ImageDisabled.Dispose();
					}
					cbxOb.ImageDisabled = rcManager.LoadImage(ddSkin.PicDisabled);
				}


				if (ddSkin.PicOver.Length > 0) 
				{
					if (cbxOb.ImageOver != null)
					{
						cbxOb.ImageOver.Dispose();
					}
					cbxOb.ImageOver = rcManager.LoadImage(ddSkin.PicOver);
				}


				if (ddSkin.PicPressed.Length > 0) 
				{
					if (cbxOb.ImagePressed != null)
					{
						cbxOb.ImagePressed.Dispose();
					}
					cbxOb.ImagePressed = rcManager.LoadImage(ddSkin.PicPressed);
				}

			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		} 	
		
		/// <summary>
		/// Asigns BaseListBox skin to ListView control
		/// </summary>
		public static void AssignBaseListBoxToListView(ListView lvOb, 
			BaseListBox lbSkin,
			ResourceRetriever rcManager)
		{
			try
			{
				// Only the background colour is taken from the list box skin; text colour and
				// other ListView settings are left unchanged.
				lvOb.BackColor = ColorTranslator.FromHtml(lbSkin.BackColor);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
	}
}

/*
 * Reads skin definitions from an XML settings document and copies their picture names and colour
 * strings into a single Skin held by the helper. The document needs a skins root with Skin
 * elements; each Skin carries ID, Default, Name and SkinLogoPicture attributes and one child
 * section per form. ListAllSkins and GetDefaultSkinID scan only those Skin elements. Each
 * single-form Load method finds the Skin whose ID matches, resets one form section of m_Skin and
 * refills it from that skin's matching child section. The protected Parse helpers each read one
 * element's attributes into a fresh Base object and then return the navigator to that element,
 * which the Load loops need in order to step on to the next sibling. Callers build the helper with
 * the document, pick an ID, call LoadAllForms or single Load methods, and then read the Skin
 * property.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;

namespace RRSkins
{
    /// <summary>
    /// Holds one Skin and fills it from the settings document. Each public method creates its own
    /// navigator over m_xmlSettingsDoc and shares no iteration state with the others, so after
    /// construction they can be called in any order.
    /// </summary>
    public class SkinHelper
    {
        /// <summary>
        /// Public and reassignable. Every method that reads it checks for null at call time and
        /// throws a plain Exception, so a helper built with null fails only when it is first used,
        /// not in the constructor.
        /// </summary>
        public XmlDocument m_xmlSettingsDoc = null;
        /// <summary>
        /// Created once and never replaced. The Load methods reset and reassign only its members,
        /// so the results of several Load calls build up in it.
        /// </summary>
        private Skin m_Skin = new Skin();

        /// <summary>
        /// Stores the document as given without looking at it. A null document is accepted here and
        /// reported later by the first method that needs it.
        /// </summary>
        public SkinHelper(XmlDocument xmlSettingsDoc)
        {
            this.m_xmlSettingsDoc = xmlSettingsDoc;
        }

        /// <summary>
        /// Returns m_Skin as last filled by the Load methods. Before any Load call it holds
        /// whatever a new Skin starts with.
        /// </summary>
        public Skin Skin
        {
            get
            {
                return m_Skin;
            }
        }

        /// <summary>
        /// Returns one BaseSkin per /skins/Skin element, in document order, keeping only those for
        /// which IsValid returns true. The list is empty rather than null when there are no Skin
        /// children. Only each Skin element's own attributes are read here, never its form
        /// sections.
        /// </summary>
        public ArrayList ListAllSkins()
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            ArrayList colSkins = new ArrayList();

            // Absolute, case-sensitive path: only Skin elements directly under a root element
            // named exactly skins are found.
            XPathNodeIterator xnavIterator = xnavRoot.Select("/skins/Skin");

            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                // Attributes other than ID, Default, Name and SkinLogoPicture are ignored, and any
                // that are missing keep the BaseSkin's own defaults.
                BaseSkin oSkin = ParseBaseSkin(xnavCurr);
                
                // Filtering happens only here. GetDefaultSkinID does not call IsValid, so it can
                // return the ID of a skin that this list leaves out.
                if (oSkin.IsValid())
                {
                    colSkins.Add(oSkin);
                }
            }

            return colSkins;
        }

        /// <summary>
        /// Picks the first Skin whose Default attribute is exactly the string 1; otherwise it falls
        /// back to the first skin's ID, and it returns an empty string when there is no Skin
        /// element. Example: skins A (Default 0), B (Default 1) and C (Default 1) give B; skins A
        /// and C alone give A.
        /// </summary>
        public string GetDefaultSkinID()
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;
            // Empty means no fallback has been chosen yet. It stays empty, and is returned that
            // way, when the document has no skins.
            string strDefaultSkinID = "";

            xnavIterator = xnavRoot.Select("/skins/Skin");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                BaseSkin oSkin = ParseBaseSkin(xnavCurr);
                
                // Records the first skin seen as the fallback. If that skin's ID is the empty
                // string, the next skin's ID takes its place.
                if (strDefaultSkinID.Length == 0)
                {
                    strDefaultSkinID = oSkin.ID;
                }

                // Plain string comparison, so values such as true, yes or 01 do not mark a skin as
                // default. The first match returns at once, so later skins with Default 1 are
                // never examined.
                if (oSkin.Default == "1")
                {
                    return oSkin.ID;
                }
            }

            return strDefaultSkinID;
        }

        /// <summary>
        /// Loads the eight form sections of the skin with this ID into m_Skin in a fixed order:
        /// main, about, select CD track, settings, update available, update notification, message
        /// box, registration. It stops at the first method that returns false. Each Load method
        /// shown here returns true unless it throws, so in practice the result is true or an
        /// exception, and forms loaded before an exception stay in m_Skin.
        /// </summary>
        public bool LoadAllForms(string strSkinID)
        {
            if (!LoadMainForm(strSkinID))
            {
                return false;
            }

            if (!LoadAboutForm(strSkinID))
            {
                return false;
            }

            if (!LoadSelectCDTrackForm(strSkinID))
            {
                return false;
            }

            if (!LoadSettingsForm(strSkinID))
            {
                return false;
            }

            if (!LoadUpdateAvailableForm(strSkinID))
            {
                return false;
            }

            if (!LoadUpdateNotificationForm(strSkinID))
            {
                return false;
            }

            if (!LoadMessageBoxForm(strSkinID))
            {
                return false;
            }
            if (!LoadRegistrationForm(strSkinID))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the Skin whose ID attribute equals strSkinID and copies its ID, Default, Name and
        /// SkinLogoPicture into m_Skin. It then reads the first MainForm child and dispatches each
        /// element inside it by name to a Parse helper. If no skin matches, MainForm is still reset
        /// and the method returns true with m_Skin.ID unchanged, so the return value cannot tell a
        /// missing skin from an empty one.
        /// </summary>
        public bool LoadMainForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Reset runs before the search, so nothing from an earlier call survives in this
            // section, even when the ID is not found or the skin has no MainForm child. Elements
            // absent from the XML keep whatever Reset gives them.
            m_Skin.MainForm.Reset();
            
            XPathNavigator  xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;
            
            // Selecting the ID attributes rather than the Skin elements lets the loop compare IDs
            // directly, so a Skin without an ID attribute can never be loaded. The comparison
            // below is ordinal and case-sensitive.
            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }
                
                // The header values are cleared before being re-read, so an attribute missing from
                // this skin does not keep a value from a previously loaded skin. Every Load method
                // rewrites these four fields, so loading forms under different IDs leaves the
                // header of the last ID beside forms taken from several skins.
                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";
                
                // The navigator sits on the ID attribute, and MoveToParent returns it to the Skin
                // element so that element's attribute list can be walked. The ID attribute itself
                // is visited again below but ignored, because ID was already set from strSkinID.
                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }
                
                // A do-while fits here because MoveToFirstAttribute has already placed the
                // navigator on the first attribute. MoveToNextAttribute returns false after the
                // last attribute and leaves the navigator on it.
                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                
                // From the last attribute, MoveToParent climbs back to the Skin element and
                // MoveToFirstChild enters its content. A Skin with no child nodes ends the search
                // with the section only reset.
                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }
                
                // Scans the Skin element's children for the first one named MainForm. Inside a
                // do-while, continue jumps to the MoveToNext test, so non-matching children are
                // stepped over rather than looped on, including text and comment nodes, whose name
                // is empty.
                do
                {
                    if (xnavCurr.Name != "MainForm")
                    {
                        continue;
                    }

                    // A MainForm element with no child nodes leaves the section as reset. This
                    // break exits the sibling scan, and the outer break then ends the search.
                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    // Walks the MainForm element's children in document order. When the same
                    // element name appears twice, the later one overwrites the earlier, because
                    // each branch assigns a whole new value rather than merging.
                    do
                    {
                        // Only elements carry skin data; comments, whitespace and text between
                        // them are skipped through the MoveToNext test.
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        // Only BackgroundPicture is taken from the Form element. It is copied even
                        // when the attribute is absent, and the section then gets the value a new
                        // BaseForm holds.
                        if (xnavCurr.Name == "Form")
                        {
                            // Each Parse helper moves back to the element before returning. If a
                            // helper left the navigator on an attribute, MoveToNext would return
                            // false and the remaining elements of the section would be skipped.
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.MainForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "MinButton")
                        {
                            m_Skin.MainForm.MinButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.MainForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "RadioButtonUnchecked")
                        {
                            // Both radio button states share ParseBaseRadioButton, which reads
                            // PicNormal, PicOver and PicDisabled but no pressed picture.
                            m_Skin.MainForm.RadioButtonUnchecked = ParseBaseRadioButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "RadioButtonChecked")
                        {
                            m_Skin.MainForm.RadioButtonChecked = ParseBaseRadioButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "SpinStartTime")
                        {
                            // The start time and duration spinners use the same nine-attribute
                            // spin layout, read separately into two values.
                            m_Skin.MainForm.SpinStartTime = ParseBaseSpin(xnavCurr);
                        }
                        else if (xnavCurr.Name == "SpinDuration")
                        {
                            m_Skin.MainForm.SpinDuration = ParseBaseSpin(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TextBox")
                        {
                            m_Skin.MainForm.TextBox = ParseBaseTextBox(xnavCurr);
                        }
                        else if (xnavCurr.Name == "SliderBar")
                        {
                            // The slider takes all ten of its colour and transparency strings from
                            // this one element.
                            m_Skin.MainForm.SliderBar = ParseBaseSliderBar(xnavCurr);
                        }
                        else if (xnavCurr.Name == "SelectAudioFileButton")
                        {
                            m_Skin.MainForm.SelectAudioFileButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "ConvertToToneButton")
                        {
                            m_Skin.MainForm.ConvertToToneButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "PreviewButton")
                        {
                            m_Skin.MainForm.PreviewButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "SendToPhoneButton")
                        {
                            m_Skin.MainForm.SendToPhoneButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "ExitButton")
                        {
                            m_Skin.MainForm.ExitButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "MenuBar")
                        {
                            // MenuBar and MenuItems are parsed the same way but stored as separate
                            // BaseMenu values, so each can be given its own colours.
                            m_Skin.MainForm.MenuBar = ParseBaseMenu(xnavCurr);
                        }
                        else if (xnavCurr.Name == "MenuItems")
                        {
                            m_Skin.MainForm.MenuItems = ParseBaseMenu(xnavCurr);
                        }
                        else if (xnavCurr.Name == "Link")
                        {
                            m_Skin.MainForm.Link = ParseBaseLink(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    // Stops after the first MainForm child, so any later MainForm element in the
                    // same skin is ignored.
                    break;
                } while (xnavCurr.MoveToNext());
                // Ends the ID search after the first skin whose ID matches, so a later Skin with a
                // duplicate ID is never read.
                break;
            }

            // Returned for found, missing and partly filled skins alike. Only a null document is
            // signalled, and that by an exception.
            return true;
        }

        /// <summary>
        /// Same search as LoadMainForm, applied to the SelectCDTrackForm section. It resets the
        /// section, finds the skin by ID, refreshes the header fields, and fills the background,
        /// the close, OK and cancel buttons, the CD drive dropdown and the track list from the
        /// first SelectCDTrackForm child.
        /// </summary>
        public bool LoadSelectCDTrackForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Reset before the search, so nothing from a previous skin is left in this section
            // when the ID is missing.
            m_Skin.SelectCDTrackForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                // Cleared and re-read here as well, so calling only this method still leaves the
                // header of strSkinID in m_Skin.
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                // Back from the attribute list to the Skin element and down into its first child
                // node; a childless skin stops here.
                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    // Only the first child named SelectCDTrackForm is used; continue steps to the
                    // next sibling through the loop test.
                    if (xnavCurr.Name != "SelectCDTrackForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.SelectCDTrackForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.SelectCDTrackForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "CDDriveDropdown")
                        {
                            // The dropdown reads ten attributes through ParseBaseDropdown: four
                            // pictures and six colours.
                            m_Skin.SelectCDTrackForm.CDDriveDropdown = ParseBaseDropdown(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TrackList")
                        {
                            // ParseBaseListBox reads only BackColor for the track list.
                            m_Skin.SelectCDTrackForm.TrackList = ParseBaseListBox(xnavCurr);
                        }
                        else if (xnavCurr.Name == "OKButton")
                        {
                            m_Skin.SelectCDTrackForm.OKButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "CancelButton")
                        {
                            m_Skin.SelectCDTrackForm.CancelButton = ParseBaseButton(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    break;
                } while (xnavCurr.MoveToNext());
                // Ends the search after one matching skin, whether or not it contained a
                // SelectCDTrackForm section.
                break;
            }

            return true;
        }

        /// <summary>
        /// SettingsForm counterpart of LoadMainForm. The background, the close, OK and cancel
        /// buttons, a text box and a link come from the first SettingsForm child of the matching
        /// skin.
        /// </summary>
        public bool LoadSettingsForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Reset first, so a skin without a SettingsForm section leaves the section in its
            // Reset state, not in the state of an earlier skin.
            m_Skin.SettingsForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    // Element names are matched exactly, so a SettingsForm element spelled in
                    // another case is skipped and the section stays reset.
                    if (xnavCurr.Name != "SettingsForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.SettingsForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.SettingsForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TextBox")
                        {
                            m_Skin.SettingsForm.TextBox = ParseBaseTextBox(xnavCurr);
                        }
                        else if (xnavCurr.Name == "OKButton")
                        {
                            m_Skin.SettingsForm.OKButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "CancelButton")
                        {
                            m_Skin.SettingsForm.CancelButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "Link")
                        {
                            // ParseBaseLink keeps only LinkColor from the element.
                            m_Skin.SettingsForm.Link = ParseBaseLink(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    break;
                } while (xnavCurr.MoveToNext());
                // Only the first skin with this ID contributes to the settings section.
                break;
            }

            return true;
        }

        /// <summary>
        /// AboutForm counterpart. It reads the background, the close and done buttons, a link and a
        /// text box from the first AboutForm child of the skin with this ID.
        /// </summary>
        public bool LoadAboutForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // The about section is cleared even if the ID turns out to be absent from the
            // document.
            m_Skin.AboutForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                // A Skin element with attributes but no child nodes ends the search here with the
                // section only reset.
                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name != "AboutForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        // Non-element children, such as comments between the AboutForm entries,
                        // are skipped.
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }
                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.AboutForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.AboutForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "DoneButton")
                        {
                            m_Skin.AboutForm.DoneButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "Link")
                        {
                            m_Skin.AboutForm.Link = ParseBaseLink(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TextBox")
                        {
                            m_Skin.AboutForm.TextBox = ParseBaseTextBox(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    // Ends after the first AboutForm section; later AboutForm elements in the same
                    // skin are not read.
                    break;
                } while (xnavCurr.MoveToNext());
                break;
            }

            return true;
        }

        /// <summary>
        /// UpdateNotificationForm counterpart. It reads only the background, a close button and a
        /// proceed button; other child elements of the section are ignored.
        /// </summary>
        public bool LoadUpdateNotificationForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Reset before the search, so both buttons fall back to their Reset state when the
            // skin omits them.
            m_Skin.UpdateNotificationForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                // Header fields are cleared and re-read from the matching Skin element, as in
                // every other Load method.
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name != "UpdateNotificationForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.UpdateNotificationForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.UpdateNotificationForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "ProceedButton")
                        {
                            // A ProceedButton is read with the same four-picture layout as the
                            // other buttons.
                            m_Skin.UpdateNotificationForm.ProceedButton = ParseBaseButton(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    break;
                } while (xnavCurr.MoveToNext());
                break;
            }

            return true;
        }

        /// <summary>
        /// UpdateAvailableForm counterpart: the background, a close button and yes and no buttons.
        /// The two update sections touch different members of m_Skin, so the order in which
        /// LoadAllForms runs them does not change the result.
        /// </summary>
        public bool LoadUpdateAvailableForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Cleared first, like every section, so missing buttons never keep values from a
            // previously loaded skin.
            m_Skin.UpdateAvailableForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    // Only a child named exactly UpdateAvailableForm is entered; every other
                    // sibling is passed over through the loop test.
                    if (xnavCurr.Name != "UpdateAvailableForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.UpdateAvailableForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.UpdateAvailableForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "YesButton")
                        {
                            m_Skin.UpdateAvailableForm.YesButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "NoButton")
                        {
                            m_Skin.UpdateAvailableForm.NoButton = ParseBaseButton(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    // Stops after the first UpdateAvailableForm child.
                    break;
                } while (xnavCurr.MoveToNext());
                break;
            }

            return true;
        }

        /// <summary>
        /// MessageBoxForm counterpart with the largest button set: yes, no, OK, cancel, abort,
        /// retry and ignore, plus the background, a close button and a text box, all read from the
        /// first MessageBoxForm child.
        /// </summary>
        public bool LoadMessageBoxForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Buttons missing from the XML keep their Reset state rather than a value from an
            // earlier skin.
            m_Skin.MessageBoxForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name != "MessageBoxForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }

                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.MessageBoxForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.MessageBoxForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TextBox")
                        {
                            // The text box reads BackColor and TextColor only.
                            m_Skin.MessageBoxForm.TextBox = ParseBaseTextBox(xnavCurr);
                        }
                        else if (xnavCurr.Name == "YesButton")
                        {
                            m_Skin.MessageBoxForm.YesButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "NoButton")
                        {
                            m_Skin.MessageBoxForm.NoButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "OKButton")
                        {
                            m_Skin.MessageBoxForm.OKButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "CancelButton")
                        {
                            m_Skin.MessageBoxForm.CancelButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "AbortButton")
                        {
                            m_Skin.MessageBoxForm.AbortButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "RetryButton")
                        {
                            m_Skin.MessageBoxForm.RetryButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "IgnoreButton")
                        {
                            m_Skin.MessageBoxForm.IgnoreButton = ParseBaseButton(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    break;
                } while (xnavCurr.MoveToNext());
                // One matching skin and one MessageBoxForm section at most are read per call.
                break;
            }

            return true;
        }

        /// <summary>
        /// RegistrationForm counterpart: the background, a close button, a text box, a link, and
        /// the OK, next, continue, agree, disagree and finish-sending buttons.
        /// </summary>
        public bool LoadRegistrationForm(string strSkinID)
        {
            if (m_xmlSettingsDoc == null)
            {
                throw new Exception("XML Settings Doc is missing!");
            }

            // Reset before the search, like the other sections; LoadAllForms calls this method
            // last.
            m_Skin.RegistrationForm.Reset();

            XPathNavigator xnavRoot = m_xmlSettingsDoc.CreateNavigator();
            XPathNodeIterator xnavIterator;

            xnavIterator = xnavRoot.Select("/skins/Skin/@ID");
            while (xnavIterator.MoveNext())
            {
                XPathNavigator xnavCurr = xnavIterator.Current;
                if (xnavCurr.Value != strSkinID)
                {
                    continue;
                }

                m_Skin.ID = strSkinID;
                m_Skin.Default = m_Skin.Name = m_Skin.SkinLogoPicture = "";

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstAttribute())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name == "Default")
                    {
                        m_Skin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        m_Skin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        m_Skin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());

                if (!xnavCurr.MoveToParent() || !xnavCurr.MoveToFirstChild())
                {
                    break;
                }

                do
                {
                    if (xnavCurr.Name != "RegistrationForm")
                    {
                        continue;
                    }

                    if (!xnavCurr.MoveToFirstChild())
                    {
                        break;
                    }

                    do
                    {
                        if (xnavCurr.NodeType != XPathNodeType.Element)
                        {
                            continue;
                        }
                        if (xnavCurr.Name == "Form")
                        {
                            BaseForm oForm = ParseBaseForm(xnavCurr);
                            m_Skin.RegistrationForm.BackgroundPicture = oForm.BackgroundPicture;
                        }
                        else if (xnavCurr.Name == "CloseButton")
                        {
                            m_Skin.RegistrationForm.CloseButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "TextBox")
                        {
                            m_Skin.RegistrationForm.TextBox = ParseBaseTextBox(xnavCurr);
                        }
                        else if (xnavCurr.Name == "OKButton")
                        {
                            m_Skin.RegistrationForm.OKButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "NextButton")
                        {
                            m_Skin.RegistrationForm.NextButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "ContinueButton")
                        {
                            m_Skin.RegistrationForm.ContinueButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "AgreeButton")
                        {
                            m_Skin.RegistrationForm.AgreeButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "DisagreeButton")
                        {
                            m_Skin.RegistrationForm.DisagreeButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "FinishSendingButton")
                        {
                            // The XML element is named FinishSendingButton while the property is
                            // FinishSendButton; the string here is what the skin file must
                            // contain.
                            m_Skin.RegistrationForm.FinishSendButton = ParseBaseButton(xnavCurr);
                        }
                        else if (xnavCurr.Name == "Link")
                        {
                            // The link colour comes from the LinkColor attribute only.
                            m_Skin.RegistrationForm.Link = ParseBaseLink(xnavCurr);
                        }
                    } while (xnavCurr.MoveToNext());
                    break;
                } while (xnavCurr.MoveToNext());
                // As in the other Load methods, only the first skin with a matching ID is read.
                break;
            }

            return true;
        }

        // ****************************************************************
        // HELPER FUNCTIONS
        // ****************************************************************

        protected BaseSkin ParseBaseSkin(XPathNavigator xnavCurr)
        {
            // Reads ID, Default, Name and SkinLogoPicture from the Skin element the navigator is
            // on. Other attributes are ignored, and missing ones keep the values of a new
            // BaseSkin.
            BaseSkin oSkin = new BaseSkin();

            // Moves the caller's navigator onto the attributes. When the element has none,
            // MoveToFirstAttribute fails without moving, so no MoveToParent is needed.
            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "ID")
                    {
                        oSkin.ID = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Default")
                    {
                        oSkin.Default = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "Name")
                    {
                        oSkin.Name = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SkinLogoPicture")
                    {
                        oSkin.SkinLogoPicture = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                // Returns the navigator from its last attribute to the element, leaving the caller
                // positioned as it was before the call.
                xnavCurr.MoveToParent();
            }

            return oSkin;
        }

        protected BaseForm ParseBaseForm(XPathNavigator xnavCurr)
        {
            // Reads only BackgroundPicture from a Form element; every other attribute is ignored.
            BaseForm oForm = new BaseForm();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "BackgroundPicture")
                    {
                        oForm.BackgroundPicture = xnavCurr.Value;
                        // Leaves the attribute loop as soon as BackgroundPicture is found. The
                        // MoveToParent after the loop still runs, so the navigator returns to the
                        // element either way.
                        break;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oForm;
        }

        protected BaseLink ParseBaseLink(XPathNavigator xnavCurr)
        {
            // Reads only LinkColor from a Link element, kept as the raw attribute string with no
            // parsing into a colour.
            BaseLink oLink = new BaseLink();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "LinkColor")
                    {
                        oLink.LinkColor = xnavCurr.Value;
                        // Early exit as in ParseBaseForm; the navigator still returns to the
                        // element below.
                        break;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oLink;
        }

        protected BaseButton ParseBaseButton(XPathNavigator xnavCurr)
        {
            // Reads the four button pictures PicNormal, PicOver, PicPressed and PicDisabled as raw
            // attribute strings; any picture not given keeps the value of a new BaseButton.
            BaseButton oButton = new BaseButton();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "PicNormal")
                    {
                        oButton.PicNormal = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicOver")
                    {
                        oButton.PicOver = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicPressed")
                    {
                        oButton.PicPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicDisabled")
                    {
                        oButton.PicDisabled = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                // Restores the navigator to the button element; the Load loops depend on this to
                // continue with MoveToNext.
                xnavCurr.MoveToParent();
            }

            return oButton;
        }

        protected BaseRadioButton ParseBaseRadioButton(XPathNavigator xnavCurr)
        {
            // Like ParseBaseButton but without PicPressed, so a PicPressed attribute on a radio
            // button element is ignored.
            BaseRadioButton oButton = new BaseRadioButton();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "PicNormal")
                    {
                        oButton.PicNormal = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicOver")
                    {
                        oButton.PicOver = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicDisabled")
                    {
                        oButton.PicDisabled = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oButton;
        }

        protected BaseSpin ParseBaseSpin(XPathNavigator xnavCurr)
        {
            // Reads six arrow pictures (normal and disabled, plus over and pressed for up and down
            // separately) and three colours for a spin control.
            BaseSpin oSpin = new BaseSpin();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "UpDownArrowsPicNormal")
                    {
                        oSpin.UpDownArrowsPicNormal = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "UpDownArrowsPicDisabled")
                    {
                        oSpin.UpDownArrowsPicDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "UpDownArrowsPicUpOver")
                    {
                        oSpin.UpDownArrowsPicUpOver = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "UpDownArrowsPicDownOver")
                    {
                        oSpin.UpDownArrowsPicDownOver = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "UpDownArrowsPicUpPressed")
                    {
                        oSpin.UpDownArrowsPicUpPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "UpDownArrowsPicDownPressed")
                    {
                        oSpin.UpDownArrowsPicDownPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColor")
                    {
                        oSpin.BackColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BorderColor")
                    {
                        oSpin.BorderColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColor")
                    {
                        oSpin.TextColor = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                // Back to the spin element so the calling loop can move to its next sibling.
                xnavCurr.MoveToParent();
            }

            return oSpin;
        }

        protected BaseTextBox ParseBaseTextBox(XPathNavigator xnavCurr)
        {
            // Reads BackColor and TextColor only. It is used for the text boxes on the main,
            // settings, about, message box and registration forms.
            BaseTextBox oTextBox = new BaseTextBox();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "BackColor")
                    {
                        oTextBox.BackColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColor")
                    {
                        oTextBox.TextColor = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oTextBox;
        }

        protected BaseSliderBar ParseBaseSliderBar(XPathNavigator xnavCurr)
        {
            // Reads ten slider attributes: normal and disabled colours for the bar, tracker,
            // tracker border and knob, plus bar and tracker transparency, all kept as strings.
            BaseSliderBar oSliderBar = new BaseSliderBar();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "BarColor")
                    {
                        oSliderBar.BarColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BarColorDisabled")
                    {
                        oSliderBar.BarColorDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BarTransparency")
                    {
                        oSliderBar.BarTransparency = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TrackerColor")
                    {
                        oSliderBar.TrackerColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TrackerColorDisabled")
                    {
                        oSliderBar.TrackerColorDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TrackerTransparency")
                    {
                        oSliderBar.TrackerTransparency = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TrackerBorderColor")
                    {
                        oSliderBar.TrackerBorderColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TrackerBorderColorDisabled")
                    {
                        oSliderBar.TrackerBorderColorDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "KnobColor")
                    {
                        oSliderBar.KnobColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "KnobColorDisabled")
                    {
                        oSliderBar.KnobColorDisabled = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oSliderBar;
        }

        protected BaseMenu ParseBaseMenu(XPathNavigator xnavCurr)
        {
            // Reads ten menu colours: text in normal, hover, disabled and pressed states;
            // background in normal, hover and pressed; border in normal and hover; and the
            // separator.
            BaseMenu oMenu = new BaseMenu();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "TextColor")
                    {
                        oMenu.TextColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColorHover")
                    {
                        oMenu.TextColorHover = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColorDisabled")
                    {
                        oMenu.TextColorDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColorPressed")
                    {
                        oMenu.TextColorPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColor")
                    {
                        oMenu.BackColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColorHover")
                    {
                        oMenu.BackColorHover = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColorPressed")
                    {
                        oMenu.BackColorPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BorderColor")
                    {
                        oMenu.BorderColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BorderColorHover")
                    {
                        oMenu.BorderColorHover = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "SeparatorColor")
                    {
                        oMenu.SeparatorColor = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oMenu;
        }

        protected BaseDropdown ParseBaseDropdown(XPathNavigator xnavCurr)
        {
            // Reads four pictures (normal, over, pressed, disabled) and six colours: border, text
            // in normal, selected and disabled states, and background in normal and selected
            // states.
            BaseDropdown oDropdown = new BaseDropdown();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "PicNormal")
                    {
                        oDropdown.PicNormal = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicOver")
                    {
                        oDropdown.PicOver = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicPressed")
                    {
                        oDropdown.PicPressed = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "PicDisabled")
                    {
                        oDropdown.PicDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BorderColor")
                    {
                        oDropdown.BorderColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColor")
                    {
                        oDropdown.TextColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColorSelected")
                    {
                        oDropdown.TextColorSelected = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "TextColorDisabled")
                    {
                        oDropdown.TextColorDisabled = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColor")
                    {
                        oDropdown.BackColor = xnavCurr.Value;
                    }
                    else if (xnavCurr.Name == "BackColorSelected")
                    {
                        oDropdown.BackColorSelected = xnavCurr.Value;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oDropdown;
        }

        protected BaseListBox ParseBaseListBox(XPathNavigator xnavCurr)
        {
            // Reads only BackColor. The loop breaks on it and still restores the navigator
            // afterwards, so the track list element stays current for the caller.
            BaseListBox oListBox = new BaseListBox();

            if (xnavCurr.MoveToFirstAttribute())
            {
                do
                {
                    if (xnavCurr.Name == "BackColor")
                    {
                        oListBox.BackColor = xnavCurr.Value;
                        break;
                    }
                } while (xnavCurr.MoveToNextAttribute());
                xnavCurr.MoveToParent();
            }

            return oListBox;
        }
    }
}

using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
namespace RRHelpers
{
/// <summary>
///Some Static Help Functions and Properties
///</summary>
class Helpers {
    public static string App_Path() {
        return AppDomain.CurrentDomain.BaseDirectory;
    }
    /// <summary>
    /// User settings are stored in /app/RipperSettings.xml
    /// We want to get and save settings.
    /// </summary>
    /// <value></value>
    /// <returns></returns>
    /// <remarks></remarks>
	public static XmlDocument SettingsFile {
    	// Each read rebuilds the document from disk. When the file is missing, the built-in
    	// defaults are loaded and written there. A failed save is ignored, so the defaults are
    	// still returned.
    	get {
        	string FilePathName = App_Path();
        	FilePathName = Path.Combine(FilePathName, "RipperSettings.xml");
        	XmlDocument theDocument = new XmlDocument();
        	if (File.Exists(FilePathName)) {
            	theDocument.Load(FilePathName);
        	}
        	else {
            	theDocument.LoadXml(DefaultDoc);
	            try {
	                theDocument.Save(FilePathName);
	            }
	            catch (Exception) {
	            }
	            return theDocument;
        	}
        	return theDocument;
    	}
	}
	/// <summary>
	/// Gets a fully qualified path/filename for the application settings.
	/// </summary>
	/// <returns></returns>
	public static string SettingsFilePathName() {
    	string FilePathName = App_Path();
    	FilePathName = Path.Combine(FilePathName, "RipperSettings.xml");
    	return FilePathName;
	}
	/// <summary>
	/// Appends a file name to the local application path.
	/// </summary>
	/// <param name="FileName"></param>
	/// <returns></returns>
	public static string DownloadedFileName(string FileName) {
    	string FilePathName = App_Path();
    	FilePathName = Path.Combine(FilePathName, FileName);
    	return FilePathName;
	}
	/// <summary>
	/// This is a block of text that contains the default application settings.
	/// The application can not run and be useful without this block of text to get it started.
	/// This is the same Settings XML document that is published on the web site.  It gets
	/// download from there whenever posssible and copied into the user installation, updating the
	/// application settings automatically.
	/// </summary>
	/// <value></value>
	/// <returns></returns>
	private static string DefaultDoc {
    	get {
        	string Doc = "";
        	Doc += "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
        	Doc += "<ripper>";
        	Doc += "<providers default=\"0\">";
        	Doc += "<provider id=\"0\" name=\"Endless Tunes\" url=\"http://www.endlesstunes.example?cid=rr\" signupurl=\"http://www.endlesstunes.example/selectproduct.aspx?cid=rr\"/>";
        	Doc += "<provider id=\"1\" name=\"Endless Tunes\" url=\"http://www.endlesstunes.example?cid=rr\" signupurl=\"http://www.endlesstunes.example/register1.aspx?cid=rr\"/>";
        	Doc += "<provider id=\"2\" name=\"Orbit Melody\"  url=\"http://www.orbitmelody.example?cid=rr\" signupurl=\"http://www.orbitmelody.example/register1.aspx?cid=rr\"/>";
        	Doc += "</providers>";
        	Doc += "<startupnotice text=\"To send MP3 Real Tones to your phone you must have a music CD in your personal computer CD tray or a copy of the MP3 music on your personal computer.  The Ringtone Ripper will convert any MP3 or music CD track and send it to your phone if you are a registered user at one of our participating ringtone web sites such as Orbit Melody (www.orbitmelody.example), Endless Tunes (www.endlesstunes.example) or Endless Tunes (www.endlesstunes.example).\n\nIf you do not have a music CD or MP3 music on your PC, you can download any MP3 from the internet and use the Ringtone Ripper to convert the MP3 file to a ringtone and send it to your phone.\n\nTo download MP3's to your personal computer from the internet, right-click on the link to the MP3 and select &quot;Save Target As.&quot;  Your MP3 file is now ready to be converted by the Ringtone Ripper.\n\nYou can also preview and download all the hot music hits, MP3s and CD tracks at http://www.musicstore.example/catalog/catalog.gsp?cat=202050 at no additional charge.\"/>";
        	Doc += " </ripper>";
        	return Doc;
    	}
	}
	/// <summary>
	/// Ringtone Ripper settings are stored in RipperSettings.xml.  This function finds the entry for the 
	/// default provider in the application settings file.
	/// </summary>
	/// <returns></returns>
	public static int GetDefaultProviderID() {
    	XmlDocument theDocument = SettingsFile;

    	// A missing node gives null, and the Attributes access below then throws inside the try.
    	// Any missing, null or non-integer default ends at the fallback of 2.
    	XmlNode theProviderNode = theDocument.DocumentElement.SelectSingleNode("/ripper/providers");
    	try {
        	int ProviderID = int.Parse(theProviderNode.Attributes.GetNamedItem("default").Value);
        	return ProviderID;
    	}
    	catch (Exception) {
    	}
    	return 2;
	}
	/// <summary>
	/// Ringtone Ripper settings are stored in RipperSettings.xml.  This function finds the entry for the 
	/// initial startup welcome text (a screen that displays the first time someone runs the Ringtone Ripper).
	/// </summary>
	/// <returns></returns>
	public static string GetStartupNoticeText() {
    	XmlDocument theDocument = SettingsFile;

    	// A missing node or text attribute yields an empty string.
    	XmlNode theProviderNode = theDocument.DocumentElement.SelectSingleNode("/ripper/startupnotice");
    	try {
        	string StartupText = theProviderNode.Attributes.GetNamedItem("text").Value;
        	return StartupText;
    	}
    	catch (Exception) {
    	}
    	return "";
	}
	/// <summary>
	/// If the local computer is connected to the Internet, we attempt to download the
	/// application settings via HTTP.
	/// </summary>
	public static void GetFreshSettings() {
	    // InternetConnected itself downloads a document, so an online call makes two requests.
	    if (InternetConnected()) {
	        try {
	            // The download goes to a .tmp sibling first, so a failed transfer leaves the
	            // current settings file in place. A leftover temp is removed first because
	            // DownloadFile writes to that path.
	            string filePathName = SettingsFilePathName() + ".tmp";
	            if (File.Exists(filePathName)) {
	                File.Delete(filePathName);
	            }
	            if (!File.Exists(filePathName)) {
	                WebClient theClient = new WebClient();
	                theClient.DownloadFile("http://www.toneconverter.example/webservices/rippersettings.xml", filePathName);
                    if(File.Exists(filePathName))
                    {
                        // File.Move throws if the target exists, so the old settings file is
                        // deleted just before the move. Every failure in this method is swallowed.
                        File.Delete(SettingsFilePathName());
                    }
	                File.Move(filePathName, SettingsFilePathName());
	            }
	        }
	        catch (Exception) {
	        }
	    }
	}
	/// <summary>
	/// We can download certain resources like a html file that describes how to use the music store.
	/// We assume this file will be modified periodically under the clientdata folder of the web site
	/// and we will download the file from there to this local users PC.
	/// </summary>
	public static void GetFreshFile(string FileName) {
        if (InternetConnected())
        {
            try
            {
                // FileName may contain subfolders. CreatePath builds them under the application
                // folder, and backslashes become forward slashes in the URL, e.g.
                // "help\\store.html" becomes "help/store.html".
                string filePathName = DownloadedFileName(FileName) + ".tmp";
                CreatePath(Path.GetDirectoryName(filePathName));
                if (File.Exists(filePathName))
                {
                    File.Delete(filePathName);
                }
                if (!File.Exists(filePathName))
                {
                    WebClient theClient = new WebClient();
                    string URL = "http://www.toneconverter.example/clientdata/" + FileName.Replace("\\", "/");
                    theClient.DownloadFile(URL, filePathName);
                    if (File.Exists(filePathName))
                    {
                        File.Delete(DownloadedFileName(FileName));
                    }
                    File.Move(filePathName, DownloadedFileName(FileName));
                }
            }
            catch (Exception)
            {
            }
        }
	}

	public static string GetFileContents(string FileName) {
	    // A missing file throws from OpenText to the caller.
	    TextReader Reader = System.IO.File.OpenText(FileName);
	    string Doc = Reader.ReadToEnd();
	    Reader.Close();
	    Reader = null;
	    return Doc;
	}
	/// <summary>
	/// The application will check to see if internet access is real by requesting a small XML document.
	/// If the object returned by the client-side http GET is nothing, we know we are not connected to the Internet.
	/// </summary>
	/// <returns></returns>
	/// <remarks></remarks>
    public static bool InternetConnected() {
        // Connectivity means a complete GET succeeds. Any exception counts as offline, including
        // DNS, timeout or an HTTP error status. The call blocks until the request finishes or
        // fails.
        try
        {
            WebClient Request = new WebClient();
            Request.DownloadData("http://endlesstunes.example/wsripperV2/rippersettings.xml");
            Request.Dispose();
            Request = null;
            return true;
        }
        catch (Exception)
        {

        }
	    return false;
	}

	/// <summary>
	/// Returns the helpurl of the first provider whose id matches. An unparsable id on any earlier
	/// provider returns "" at once. The built-in defaults carry no helpurl, so with them a matching
	/// id also ends in "".
	/// </summary>
	public static string GetServiceProvididerHelp(int ProviderID) {
	    XmlDocument theDocument = SettingsFile;
	    XmlNodeList theProviderNodes = default(XmlNodeList);

	    theProviderNodes = theDocument.DocumentElement.SelectNodes("/ripper/providers/provider");
	    foreach (XmlNode theProviderNode in theProviderNodes) {
	        try {
                int ThisID = int.Parse(theProviderNode.Attributes.GetNamedItem("id").Value);
	            if (ThisID == ProviderID) {
	                string HelpURL = theProviderNode.Attributes.GetNamedItem("helpurl").Value;
	                return HelpURL;
	            }
	        }
	        catch (Exception) {
	            return "";
	        }
	    }
	    return "";
	}

	/// <summary>
	/// Tries an integer first, then a double under the current culture.
	/// </summary>
	public static bool IsNumeric(string val)
	{
	    try
	    {
	        int.Parse(val);
	        return true;
	    }
	    catch
	    {
	        try
	        {
	            double.Parse(val);
	            return true;
	        }
	        catch
	        {
	            return false;
	        }
	    }
	}

	/// <summary>
	/// Parsing uses the current culture, so the same string can pass on one machine and fail on
	/// another.
	/// </summary>
	public static bool IsDate(string val)
	{
	    try
	    {
	        DateTime.Parse(val);
	        return true;
	    }
	    catch
	    {
	        return false;
	    }

	}

	public static string GetServiceProvididerSignupUrl(int ProviderID) {
	    XmlDocument theDocument = SettingsFile;
	    XmlNodeList theProviderNodes = default(XmlNodeList);

	    theProviderNodes = theDocument.DocumentElement.SelectNodes("/ripper/providers/provider");
	    foreach (XmlNode theProviderNode in theProviderNodes) {
	        try {
                int ThisID = int.Parse(theProviderNode.Attributes.GetNamedItem("id").Value);
	            if (ThisID == ProviderID) {
	                string HelpURL = theProviderNode.Attributes.GetNamedItem("signupurl").Value;
	                return HelpURL;
	            }
	        }
	        catch (Exception) {
	            return "";
	        }
	    }
	    return "";
	}

	/// <summary>
	/// Recurses up to the first existing ancestor, then creates each level on the way back down.
	/// For a root that does not exist, GetDirectoryName gives null and ToString throws.
	/// </summary>
	private static void CreatePath(string Path) {
	    string thePath = Path;
	    if (System.IO.Directory.Exists(thePath)) {
	        return;
	    }
	    string parent = System.IO.Path.GetDirectoryName(thePath).ToString();
	    CreatePath(parent);
	    if (System.IO.Directory.Exists(parent)) {
	        System.IO.Directory.CreateDirectory(thePath);
	    }
	}
    /// <summary>
    /// Phone number may contain parentheses, hypens, etc.  We strip these character out.
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static string PreparePhoneNumber(string Number) {
        // Keeps each character that parses as a number on its own, e.g. "(555) 123-4567" becomes
        // "5551234567".
        char[] Characters = Number.ToCharArray();
        StringBuilder FinalNumber = new StringBuilder();

        for (int i = 0; i <= Characters.Length - 1; i++) {
            string Character = new string(Characters[i], 1);
            if (IsNumeric(Character)) {
                FinalNumber.Append(Characters[i]);
            }
        }
        return FinalNumber.ToString();
    }
    /// <summary>
    /// Phone numbers are presented to the user as 1-xxx-xxx-xxxx.
    /// This displays these numbers in this fashion in a label without making users prepare the phone numbers themselves.
    /// Notions of country code are not recognized, yet.  The user settings file will have to provide a user setting 
    /// for country code etc.
    /// </summary>
    /// <param name="Number"></param>
    /// <returns></returns>
    public static string FormattedPhoneNumber(string Number) {
        string PhoneNumber = PreparePhoneNumber(Number);
        if (PhoneNumber.Trim() == "") {
            return "";
        }
        // Extra leading digits all fall into the first group. "5551234567" gives "(555) 123-4567",
        // "15551234567" gives "(1555) 123-4567", and "1234567" gives "() 123-4567".
        return string.Format("{0:(###) ###-####}", Convert.ToDouble(PhoneNumber));
    }

}
	
}

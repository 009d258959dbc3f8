/*
 * Opens a resource assembly file and returns its embedded manifest resources as images, icons, XML
 * documents or raw streams. Each loader first turns a short file name into a full manifest
 * resource name through GetResourceFullName. If no resource matches, the loader throws an
 * Exception that names the requested file.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using System.Drawing;
using Microsoft.Win32;

namespace RRHelpers
{
	public class ResourceRetriever
	{
		// Constructor
		public ResourceRetriever(String ResourceContainerFile)
		{
			// The file must exist before the assembly is loaded; otherwise construction fails here
			// with an Exception instead of a load error.
			if(!File.Exists(ResourceContainerFile))
				throw new Exception("Resource file does not exist!");
		
			m_assembly = Assembly.LoadFrom(ResourceContainerFile);
		}

		// Public methods
		public Image LoadImage(String imageFileName)
		{
			String strResourceFullName = GetResourceFullName(imageFileName);
			if(strResourceFullName == null)
				throw new Exception("Cannot find " + imageFileName + " resource in container file!");

			Stream str = m_assembly.GetManifestResourceStream(strResourceFullName);
			return Image.FromStream(str);
		}

		public Icon LoadIcon(String iconFileName)
		{
			String strResourceFullName = GetResourceFullName(iconFileName);
			if(strResourceFullName == null)
				throw new Exception("Cannot find " + iconFileName + " resource in container file!");

			Stream str = m_assembly.GetManifestResourceStream(strResourceFullName);
			return new Icon(str);
		}
		
		public XmlDocument LoadXML(String xmlFileName)
		{
			String strResourceFullName = GetResourceFullName(xmlFileName);
			if(strResourceFullName == null)
				throw new Exception("Cannot find " + xmlFileName + " resource in container file!");

			Stream str = m_assembly.GetManifestResourceStream(strResourceFullName);

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities that the XML refers
			// to.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(str);
			return xmlDoc;
		}

		public Stream GetResourceStream(String resourceFileName)
		{
			String strResourceFullName = GetResourceFullName(resourceFileName);
			if(strResourceFullName == null)
				throw new Exception("Can not find " + resourceFileName + " resource in container file");

			return(m_assembly.GetManifestResourceStream(strResourceFullName));
		}
		
		//private methods
		private string GetResourceFullName(String resName)
		{
			// Matches by suffix and takes the first hit in the order the assembly lists its names,
			// so "Skins.xml" matches a resource named "RRSkin.Skins.xml"; a name that ends several
			// resource names picks whichever comes first.
			string resourceFullName = null;
			string[] resources = m_assembly.GetManifestResourceNames();
			foreach(String currResource in resources)
			{
				if(currResource.EndsWith(resName))
				{
					resourceFullName = currResource;
					break;
				}
			}

			return resourceFullName;
		}
		//private members
		private Assembly m_assembly;
	}
}

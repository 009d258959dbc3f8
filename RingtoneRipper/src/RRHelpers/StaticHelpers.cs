using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Configuration;
using Microsoft.Win32;

namespace RRHelpers
{
	public class StaticHelpers
	{
		/// <summary>
		/// The skin library is expected next to the executable; a trailing backslash is trimmed so
		/// exactly one separator is added.
		/// </summary>
		public static string GetSkinResourceFileWithPath()
		{
			string strPath = AppDomain.CurrentDomain.BaseDirectory;
			strPath = strPath.TrimEnd(new char[]{'\\'});
			return (strPath + @"\RRSkin.dll"); 
		}		

		/// <summary>
		/// This method returns rounded rectangle graphics path.
		/// If radius == 0 -> regular rectangle is returned
		/// If radius is > 0 but < half the minimal dimension of the rectangle -> rounded rectangle is returned
		/// If radius is >= half the minimal dimension of the rectangle -> Capsule is returned
		/// </summary>
		/// <param name="baseRect"></param>
		/// <param name="radius"></param>
		/// <returns></returns>
		public static GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
		{
			// A negative radius also yields a plain rectangle.
			if (radius <= 0.0F)
			{
				GraphicsPath mPath = new GraphicsPath();
				mPath.AddRectangle(baseRect);
				mPath.CloseFigure();
				return mPath;
			}

			// If the radius is greater than or equal to half the width or height
			// (whichever is shorter) then return a capsule instead of a lozenge
			if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
				return StaticHelpers.GetCapsule(baseRect);

			// Create the arc for the rectangle sides and declare a graphics path object for the drawing
			float diameter = radius * 2.0F;
			// A diameter-sized square is moved to each corner in turn; e.g. for a 100x40 rectangle
			// at the origin with radius 10, the bottom-right arc uses a 20x20 square at (80, 20).
			SizeF  sizeF = new SizeF(diameter, diameter);
			RectangleF arc  = new RectangleF(baseRect.Location, sizeF);
			GraphicsPath path = new GraphicsPath();

			// Top left arc  
			path.AddArc(arc, 180, 90);

			// Top right arc  
			arc.X = baseRect.Right - diameter;
			path.AddArc(arc, 270, 90);

			// Bottom right arc
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 0, 90);

			// Bottom left arc 
			arc.X = baseRect.Left;
			path.AddArc(arc, 90, 90);

			// Consecutive arcs are joined by straight edges automatically; closing adds the last
			// edge, from the bottom-left arc back to the top-left one.
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// This method returns capsule (ellipse or circle) graphics path.
		/// If rectangle width is greater than rectangle height, horisontal caspule will be created.
		/// If rectangle height is greater than rectangle with, vertical caspule will be created.
		/// If the 2 are equal, circle  will be returned
		/// </summary>
		/// <param name="baseRect">Base rectangle</param>
		/// <returns>Ellipse / Circle graphics path</returns>
		private static GraphicsPath GetCapsule(RectangleF baseRect)
		{
			float diameter;
			RectangleF arc;
			GraphicsPath path = new GraphicsPath();
			// Any failure falls back to an ellipse in the base rectangle, and the figure is closed
			// either way.
			try
			{
				// The half circles have a diameter equal to the shorter side, so they meet the
				// straight edges flush.
				if (baseRect.Width > baseRect.Height)
				{
					// Specify a capsule along the X axis
					diameter = baseRect.Height;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);
					path.AddArc(arc, 90, 180);
					arc.X = baseRect.Right - diameter;
					path.AddArc(arc, 270, 180);
				}
				else if (baseRect.Width < baseRect.Height)
				{
					// Specify a capsule along the Y axis
					diameter = baseRect.Width;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);
					path.AddArc(arc, 180, 180);
					arc.Y = baseRect.Bottom - diameter;
					path.AddArc(arc, 0, 180);
				}
				else
				{
					// the width is the same as the height.
					// In this case make it a circle graphics path
					path.AddEllipse(baseRect);
				}
			}
			catch(Exception)
			{
				// if something goes wrong create a circle
				path.AddEllipse(baseRect);
			}
			finally
			{
				path.CloseFigure();
			}
			return path;
		}

		public static bool WriteToRegistry(string KeyName, object Value)
		{
			try
			{
				RegistryKey regKey = Registry.CurrentUser;
				String strKeyPath = @"Software\RingtoneRipper";
				// Opens the key under HKCU, or creates it; any failure, including access denied,
				// returns false instead of throwing.
				RegistryKey appRegKey = regKey.CreateSubKey(strKeyPath);
				appRegKey.SetValue(KeyName, Value);
				appRegKey.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}	

		public static string ReadFromRegistry(string KeyName)
		{
			RegistryKey regKey = Registry.CurrentUser;
			String strKeyPath = @"Software\RingtoneRipper";
			// A missing key gives an empty string; a missing value gives null, and a non-string
			// value fails the cast and gives an empty string.
			RegistryKey appRegKey = regKey.OpenSubKey(strKeyPath);
			if(appRegKey == null)
				return "";
			try
			{
				return (string)appRegKey.GetValue(KeyName);
			}
			catch
			{
				return "";
			}
			finally
			{
				appRegKey.Close();
			}
		}
		
		public static string GetSettingsString(string strSettingKey)
		{
			string strSetting = "";
			try
			{
				// A missing key yields an empty string, never null.
				strSetting = ConfigurationSettings.AppSettings[strSettingKey];
				if(strSetting == null)
					strSetting = "";
			}
			catch(Exception)
			{
				strSetting = "";
			}
			return strSetting;
		}

		public static bool GetSettingsBool(string strSettingKey)
		{
			// Only the exact lowercase "true" counts; "True" or "1" read as false.
			return (GetSettingsString(strSettingKey) == "true") ? true : false;
		}
		
		public static int GetSettingsInt(string strSettingKey)
		{
			int nSetting = 0;
			try
			{
				// Empty, non-numeric or out-of-range settings make the conversion throw, so they
				// all read as 0.
				nSetting = Convert.ToInt32(GetSettingsString(strSettingKey));
			}
			catch(Exception)
			{
				nSetting = 0;
			}
			return nSetting;
		}	

		/// <summary>
		/// CD audio is 44100 samples/s, 2 channels, 2 bytes each, giving 176400 bytes/s; e.g.
		/// 52,920,000 bytes gives 300 s. Partial seconds are truncated.
		/// </summary>
		public static int GetDurationFromSizeForCDTrack(uint TrackSize)
		{
			int nDuration = 0;

			// duration is in seconds
			nDuration = (int)(TrackSize / (2 * 44100 * 2));

			return nDuration;
	    }
	}
}

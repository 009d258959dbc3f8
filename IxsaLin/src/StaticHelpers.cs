/*
 * Provides static helpers: rectangle alignment and border drawing used by the picture controls,
 * plus parsing, padding, insertion and replacement routines for strings. The alignment methods
 * return a copy of the containing rectangle, moved and resized to the given size. The string
 * methods return the input unchanged when a position is out of range.
 */
using System;
using System.Text;
using System.Drawing;

namespace IxsaLin
{
	public class StaticHelpers
	{
		/// <summary>
		/// These masks group the ContentAlignment flags by column or row, so one bitwise test
		/// covers all three alignments in that column or row.
		/// </summary>
		static System.Drawing.ContentAlignment anyRight	  = System.Drawing.ContentAlignment.TopRight		| System.Drawing.ContentAlignment.MiddleRight	| System.Drawing.ContentAlignment.BottomRight;
		static System.Drawing.ContentAlignment anyBottom  = System.Drawing.ContentAlignment.BottomLeft		| System.Drawing.ContentAlignment.BottomCenter	| System.Drawing.ContentAlignment.BottomRight;
		static System.Drawing.ContentAlignment anyCenter  = System.Drawing.ContentAlignment.TopCenter		| System.Drawing.ContentAlignment.MiddleCenter	| System.Drawing.ContentAlignment.BottomCenter;

		static System.Drawing.ContentAlignment anyMiddle  = System.Drawing.ContentAlignment.MiddleLeft		| System.Drawing.ContentAlignment.MiddleCenter	| System.Drawing.ContentAlignment.MiddleRight;

		// H and V align
		internal static System.Drawing.Rectangle HAlignWithin(System.Drawing.Size alignThis, System.Drawing.Rectangle withinThis, System.Drawing.ContentAlignment align)
		{
			// Right alignment moves X so the right edges match. Centered alignment adds half the
			// slack, rounded up. Any other alignment keeps X. An item wider than the container
			// gets a negative offset.
			if ((align & anyRight) != 0)
			{
				withinThis.X += (withinThis.Width - alignThis.Width);
			}
			else if ((align & anyCenter) != 0)
			{
				withinThis.X += (withinThis.Width - alignThis.Width + 1) / 2;
			}
			// The result always takes the aligned item's width, whatever the alignment.
			withinThis.Width = alignThis.Width;
			return withinThis;
		}

		internal static System.Drawing.Rectangle VAlignWithin(System.Drawing.Size alignThis, System.Drawing.Rectangle withinThis, System.Drawing.ContentAlignment align)
		{
			if ((align & anyBottom) != 0)
			{
				withinThis.Y += (withinThis.Height - alignThis.Height);
			}
			else if ((align & anyMiddle) != 0)
			{
				withinThis.Y += (withinThis.Height - alignThis.Height + 1) / 2;
			}
			withinThis.Height = alignThis.Height;
			return withinThis;
		}

		// Draw Border
		internal static void DrawBorder(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color color)
		{
			// Rectangles smaller than 2×2 pixels get no border.
			if ((rect.Width >= 2) && (rect.Height >= 2))
			{
				using (System.Drawing.Pen pen = new Pen(color, 0))
				{
					// A pen width of 0 draws one-pixel lines. DrawRectangle covers width + 1
					// pixels, so subtracting 1 keeps the outline inside rect.
					g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				}
			}
		}


		/// <summary>
		/// Left-pads the value to the digit count of the maximum. For example, (7, 100, '0') gives
		/// "007".
		/// </summary>
		internal static string GetPaddedStringForMaxValue(int nValue, int nMaxValue, char chPadWith)
		{
			// A negative value, or a maximum of zero or less, is returned without padding.
			if (nValue < 0 || nMaxValue <= 0)
			{
				return Convert.ToString(nValue);
			}

			int nPadLen = Convert.ToString(nMaxValue).Length;
			string strValue = Convert.ToString(nValue);
			return strValue.PadLeft(nPadLen, chPadWith);
		}

		/// <summary>
		/// Parses "left&lt;sep&gt;right" into two integers. Both outputs are 0 until parsed, and a
		/// missing right part leaves nRight at 0. For example, "12:34" gives 12 and 34, and "12"
		/// gives 12 and 0.
		/// </summary>
		internal static bool GetLeftAndRightNumVals(string strVal, char chSeparator, out int nLeft, out int nRight)
		{
			nLeft = 0;
			nRight = 0;

			char[]  sepChars = new char[1];
			sepChars[0] = chSeparator;
			// A limit of 2 keeps everything after the first separator in the right part, so
			// "1:2:3" fails because "2:3" is not a number.
			string[] parts = strVal.Split(sepChars, 2);
			if (parts.Length < 1)
			{
				return false;
			}
			try
			{
				nLeft = Convert.ToInt32(parts[0]);
			}
			catch (Exception)
			{
				return false;
			}
			try
			{
				// If the left part parsed but the right part fails, the method returns false with
				// nLeft already set.
				if (parts.Length > 1)
				{
					nRight = Convert.ToInt32(parts[1]);
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Converts the character to a one-character string and uses the string overload.
		/// </summary>
		internal static string InsertIntoString(string strString, int nPos, char chValue)
		{
			return InsertIntoString(strString, nPos, Convert.ToString(chValue));
		}

		/// <summary>
		/// Valid positions run from 0 to Length inclusive, where Length means appending. For
		/// example, ("abc", 1, "X") gives "aXbc".
		/// </summary>
		internal static string InsertIntoString(string strString, int nPos, string strValue)
		{
			if (nPos > strString.Length || nPos < 0)
			{
				return strString;
			}


			StringBuilder sb = new StringBuilder();
			if (nPos == 0)
			{
				sb.Append(strValue);
				sb.Append(strString);
			}
			else if (nPos == strString.Length)
			{
				sb.Append(strString);
				sb.Append(strValue);
			}
			else
			{
				sb.Append(strString.Substring(0, nPos));
				sb.Append(strValue);
				sb.Append(strString.Substring(nPos));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Replaces one character. Valid positions run from 0 to Length - 1. For example, ("abc",
		/// 2, 'Z') gives "abZ".
		/// </summary>
		internal static string ReplaceAtString(string strString, int nPos, char chValue)
		{
			// This also covers an empty string, which has no valid position and comes back
			// unchanged.
			if (nPos >= strString.Length || nPos < 0)
			{
				return strString;
			}

			if (strString.Length == 1 && nPos == 0)
			{
				return Convert.ToString(chValue);
			}

			StringBuilder sb = new StringBuilder();
			if (nPos == 0)
			{
				sb.Append(chValue);
				sb.Append(strString.Substring(1));
			}
			else if (nPos == strString.Length - 1)
			{
				sb.Append(strString.Substring(0, nPos));
				sb.Append(chValue);
			}
			else
			{
				sb.Append(strString.Substring(0, nPos));
				sb.Append(chValue);
				sb.Append(strString.Substring(nPos + 1));
			}

			return sb.ToString();
		}


	}
}

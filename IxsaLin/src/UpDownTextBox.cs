/*
 * Turns a TextBox into a spin field holding one float value. Depending on ControlType, the value
 * is shown as minutes:seconds, counted in seconds, or as a one-decimal number. Arrow and page keys
 * step the value through OnActionIncrement and OnActionDecrement, which clamp or roll over at the
 * limits and redraw through DisplayText. Typed digits and Delete/Backspace edit the text in place,
 * and NewValueIsValid checks and reformats each proposed text before Text is set. The
 * m_bStopAutoSet flag links these paths: key handlers clear it so that the next OnTextChanged
 * parses Text back into the value, while programmatic redraws leave it set.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Xml.Serialization;

namespace IxsaLin
{
	[DesignerAttribute(typeof(UpDownTextBoxControlDesigner))]
	[DesignerCategory("Code")]
	[ToolboxBitmap(typeof(UpDownTextBox), "UpDownTextBox.bmp")]
	public class UpDownTextBox : TextBox {
		char m_chSeparator = ':';
		/// <summary>
		/// When true, OnTextChanged leaves m_fCurrent alone; editing handlers clear it just before
		/// assigning Text, and OnTextChanged sets it again after parsing.
		/// </summary>
		bool m_bStopAutoSet = true;
		ControlTypeEx m_ControlTypeEx = ControlTypeEx.TimeControl;
		/// <summary>
		/// The value itself; for TimeControl it counts seconds, so 754 shows as 12:34.
		/// </summary>
		float m_fCurrent = 0;
		float m_fInc = 1;
		float m_fMin = 0;
		float m_fMax = 100;
		bool m_bAllowValueRollover = false;

		#region Dll Properties
		[Category("Appearance"),
		Description("Allow Value Rollover means when max is reached it will continue counting from min.")]
		public bool AllowValueRollover {
			get {
				return m_bAllowValueRollover;
			}
			set {
				m_bAllowValueRollover = value;
			}
		}
		[Category("Appearance"),
		Description("Type of Control."),
		RefreshProperties(RefreshProperties.Repaint)]
		public ControlTypeEx ControlType {
			get {
				return m_ControlTypeEx;
			}
			set {
				m_ControlTypeEx = value;
				// Switching type swaps the separator and redraws the same number, so 754 becomes
				// 754.0 as a duration.
				SetupControlRelatedValues();
			}
		}

		[Category("Values and Limits"),
		Description("Current Value. Must be between MinValue and MaxValue"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float CurrentValue {
			get {
				return m_fCurrent;
			}
			set {
				// An out-of-range value is dropped silently, leaving the old value and text in
				// place.
				if(value >= m_fMin && value <= m_fMax) {
					m_fCurrent = value;
					DisplayText();
					this.Update();
				}
			}
		}
		[Category("Values and Limits"),
		Description("Increment")]
		public float Increment {
			get {
				return m_fInc;
			}
			set {
				m_fInc = value;
			}
		}
		[Category("Values and Limits"),
		Description("Minimum Value"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float MinValue {
			get {
				return m_fMin;
			}
			set {
				m_fMin = value;
				// The pull-up goes through CurrentValue, which accepts it only while the new
				// minimum does not exceed MaxValue.
				if(m_fCurrent < m_fMin) {
					CurrentValue = m_fMin;
				}
				SetupControlRelatedValues();				
			}
		}
		[Category("Values and Limits"),
		Description("Maximum Value"),
		RefreshProperties(RefreshProperties.Repaint)]
		public float MaxValue {
			get {
				return m_fMax;
			}
			set {
				m_fMax = value;
				if(m_fCurrent > m_fMax) {
					CurrentValue = m_fMax;
				}
				SetupControlRelatedValues();
			}
		}
		#endregion Dll Properties
		/// <summary>
		/// Keeps the separator in step with the type: ':' between minutes and seconds, or '.' as
		/// the invariant-culture decimal point that the parsing code splits on.
		/// </summary>
		private void SetupControlRelatedValues() {
			if(m_ControlTypeEx == ControlTypeEx.TimeControl) {
				m_chSeparator = ':';
			}
			else {
				m_chSeparator = '.';
			}
			DisplayText();
		}

		public UpDownTextBox() {
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TabIndex = 0;
			this.Text = "";
			this.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.AllowDrop = false;
			this.AutoSize = false;
			this.Enabled = true;
			this.Visible = true;
			this.Multiline = false;
			// An empty ContextMenu takes the place of the standard edit menu, so it offers no
			// Paste.
			this.ContextMenu = new ContextMenu();
        }

		#region Dll Methods
		/// <summary>
		/// Steps the value up and returns whether it changed, redrawing only in that case. A manual
		/// step first snaps to the next multiple of Increment and ignores nCoeff, so 7 with
		/// increment 5 becomes 10. Otherwise nCoeff increments are added. Only the upper limit is
		/// checked: 99 plus 5 with a max of 100 gives 100, or MinValue when rollover is allowed.
		/// </summary>
		public bool OnActionIncrement(bool bManual, int nCoeff) {
			bool bRet = false;
			float iVal = m_fCurrent;
			if(bManual) {
                //	Check if the value is on an incremental value.
                //	If it is just add the increment
                //	If it is not add what is needed to get to the incremental value
                float fMod = m_fCurrent%m_fInc;
                if(fMod == 0) {
                    m_fCurrent += nCoeff*m_fInc;
                }
                else {
                    m_fCurrent += m_fInc - fMod;
                }
            }
            else {
				m_fCurrent += nCoeff*m_fInc;
			}
			if(m_fCurrent > m_fMax) {
				m_fCurrent = (m_bAllowValueRollover)? m_fMin : m_fMax;
			}
			bRet = (iVal != m_fCurrent)? true : false;
			if(bRet) {
				DisplayText();
			}
			return bRet;
		}
		/// <summary>
		/// Mirror of OnActionIncrement: a manual step from 7 with increment 5 drops to 5, an exact
		/// multiple drops by nCoeff increments, and a result under MinValue clamps to it or rolls
		/// over to MaxValue.
		/// </summary>
		public bool OnActionDecrement(bool bManual, int nCoeff) {
			bool bRet = false;
			float iVal = m_fCurrent;
			if(bManual) {
                //	Check if the value is on an incremental value.
                //	If it is just subtract the increment
                //	If it is not, take off what is needed to get to the incremental value
                float fMod = m_fCurrent%m_fInc;
                if(fMod == 0) {
                    m_fCurrent -= nCoeff*m_fInc;
                }
                else {
                    m_fCurrent -= fMod;
                }
            }
            else {
				m_fCurrent -= nCoeff*m_fInc;
			}
			if(m_fCurrent < m_fMin) {
				m_fCurrent = (m_bAllowValueRollover)? m_fMax : m_fMin;
			}
			bRet = (iVal != m_fCurrent)? true : false;
			if(bRet) {
				DisplayText();
			}
			return bRet;
		}

		private void DisplayText() {
			if(m_ControlTypeEx == ControlTypeEx.TimeControl) {
				Text = GetFormatedTime(m_fCurrent);
			}
			else {
				Text = GetFormatedDuration(m_fCurrent);
			}
		}
		/// <summary>
		/// Format times between 00:00 and 59:59 minutes and seconds
		/// </summary>
		private string GetFormatedTime(float fCurrent) {
			// The int cast applies before the division, so fractional seconds are dropped: 754.7
			// gives 12 minutes and 34 seconds.
			int iMin = (int)fCurrent/60;
			int iSec = (int)fCurrent%60;
			string strMin = StaticHelpers.GetPaddedStringForMaxValue(iMin, 59, '0');
			string strSec = StaticHelpers.GetPaddedStringForMaxValue(iSec, 59, '0');
			return String.Format("{0}{1}{2}", strMin, m_chSeparator, strSec);
		}
		/// <summary>
		/// Format for a duration between 0.0 and float.MaxValue
		/// </summary>
		private string GetFormatedDuration(float fVal) {
			// Invariant culture keeps '.' as the decimal point, matching m_chSeparator and the
			// parsing in OnTextChanged.
			return String.Format(CultureInfo.InvariantCulture, "{0:0.0}", fVal);
		}
		#endregion Dll Methods
		#region Input Key Processing functions
		/// <summary>
		/// Process function commands such as up, down, etc
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			bool bRet = false;

			// Step keys return true whatever the step reports, so they never reach the TextBox to
			// move the caret.
			switch(keyData) {
				case Keys.Up:
					OnActionIncrement(false, 1);
					return true;
				case Keys.PageUp:
					OnActionIncrement(false, 2);
					return true;
				case Keys.Down:
					OnActionDecrement(false, 1);
					return true;
				case Keys.PageDown:
					OnActionDecrement(false, 2);
					return true;
				case Keys.Delete:
				case Keys.Back:
					bRet = DeleteOrBackspacePressed(keyData);
					break;
				// Shift+Insert and Ctrl+V are swallowed so that no text can be pasted past the
				// digit checks.
				case Keys.Insert|Keys.Shift:
				case Keys.V|Keys.Control:
					return true;
				default:
					bRet = base.ProcessCmdKey(ref msg, keyData);
					break;
			}
			return bRet;
		}

		private bool DeleteOrBackspacePressed(Keys keyData) {
			// Clearing the flag makes the Text assignments below update m_fCurrent through
			// OnTextChanged.
			m_bStopAutoSet = false;
			int iStart = base.SelectionStart;
			// Returning true when there is nothing to remove still consumes the key, so the
			// TextBox never deletes on its own.
			if(iStart < 0 || Text.Length <= 0) {
				return true;
			}
			if(keyData == Keys.Delete) {
				if(iStart >= Text.Length) {
					return true;
				}
			}
			else if (keyData == Keys.Back) {
				if(iStart < 1 && SelectionLength < 1) {
					return true;
				}
			}
			// Durations really remove characters, but never the separator; with no selection one
			// character goes, and for Backspace it is the one before the caret. The leading '0'
			// keeps the text numeric once the integer digits are gone: '12.5' with Backspace at 2
			// builds '01.5', which formats as '1.5'.
			if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
				int iDelStart = base.SelectionStart;
				int iLength = base.SelectionLength;
				if(iLength < 1) {
					iLength = 1;
					if(keyData == Keys.Back) {
						iDelStart--;
					}
				}
				System.Text.StringBuilder strb = new System.Text.StringBuilder();
				strb.Append('0');
				for(int i = 0; i < Text.Length; i++) {
					if(i < iDelStart || i >= iDelStart + iLength || Text[i] == m_chSeparator) {
						strb.Append(Text[i]);
					}
				}
				string strFormated;
				if(NewValueIsValid(strb.ToString(), out strFormated) == false) {
					return true;
				}
				Text = strFormated;
				SelectionLength = 0;
				if(iDelStart <= Text.Length) {
					base.SelectionStart = iDelStart;
				}
				return true;
			}
			// Time text keeps its fixed width: selected digits turn to '0' rather than vanish, so
			// selecting '2:3' in '12:34' gives '10:04', with the caret back at the selection
			// start.
			if(base.SelectionLength > 0) {
				int iSelStart = base.SelectionStart;
				System.Text.StringBuilder strb = new System.Text.StringBuilder();
				for(int i = 0; i < Text.Length; i++) {
					if(i < base.SelectionStart || i >= base.SelectionStart + base.SelectionLength || Text[i] == m_chSeparator) {
						strb.Append(Text[i]);
					}
					else {
						strb.Append('0');
					}
				}
				Text = strb.ToString();
				base.SelectionLength = 0;
				base.SelectionStart = iSelStart;
				return true;
			}
			else if(keyData == Keys.Delete) {
				// Delete zeroes the digit under the caret and moves right one place, stepping over
				// the separator instead of zeroing it.
				if(Text[iStart] != m_chSeparator) {
					Text = StaticHelpers.ReplaceAtString(Text, iStart, '0');
				}
				base.SelectionStart = iStart + 1;
				return true;
			}
			else if(keyData == Keys.Back) {
				// iStart is at least 1 here, because Backspace at 0 with no selection returned
				// earlier.
				if(Text[iStart - 1] != m_chSeparator) {
					Text = StaticHelpers.ReplaceAtString(Text, iStart - 1, '0');
				}
				base.SelectionStart = iStart - 1;
				return true;
			}
			return false;
		}

		protected override void OnTextChanged(System.EventArgs e) {
			// Text set by DisplayText arrives with the flag still set and is not parsed back.
			if(m_bStopAutoSet) {
				base.OnTextChanged(e);
				return;
			}
			m_bStopAutoSet = true;
			if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
				try {
					m_fCurrent = Convert.ToSingle(Text, CultureInfo.InvariantCulture);
				}
				catch (Exception) {
					m_fCurrent = 0;					
				}
			}
			else {
				int iLeft, iRight;
				StaticHelpers.GetLeftAndRightNumVals(Text, m_chSeparator, out iLeft, out iRight);
				// The numbers on either side of the separator are read as minutes and seconds, so
				// '12:34' gives 754.
				m_fCurrent = (iLeft*60) + iRight;
			}
			base.OnTextChanged(e);
		}
		/// <summary>
		/// Decides whether a digit typed at the duration separator must overwrite rather than
		/// insert. The limit is the integer digits of MaxValue plus the fraction of Increment's
		/// text, point included: a max of 100 and an increment of 0.5 give 3 + 2 = 5 characters.
		/// Time text is limited to five, as in 12:34.
		/// </summary>
		private bool WillNewOverwrite(string strProposed) {
			if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
				int iMaxLeng = System.Convert.ToString((int)m_fMax).Length;
				int iMinInc = 0;
				string strInc = Convert.ToString(m_fInc, CultureInfo.InvariantCulture);
				int iIndex = strInc.IndexOf(m_chSeparator);
				if(iIndex >= 0) {
					iMinInc = strInc.Substring(iIndex).Length;
				}
				return (strProposed.Length > iMaxLeng + iMinInc)? true: false;
			}
			return (strProposed.Length > 5)? true: false;
		}
		/// <summary>
		/// Returns true and the reformatted text when the proposal is acceptable. Durations must
		/// parse and lie within MinValue and MaxValue, while times need each part between 0 and 59
		/// and do not consult the limits. On failure the out text is a zero value, which the
		/// callers ignore.
		/// </summary>
		private bool NewValueIsValid(string strProposed, out string strFormated) {
			float fVal;
			if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
				try {
					fVal = Convert.ToSingle(strProposed, CultureInfo.InvariantCulture);
					if(fVal >= m_fMin && fVal <= m_fMax) {
						strFormated = GetFormatedDuration(fVal);
						return true;
					}
				}
				catch(Exception) {
				}
				strFormated = "0.0";
				return false;
			}
			int iMin, iSec;
			if(StaticHelpers.GetLeftAndRightNumVals(strProposed, m_chSeparator, out iMin, out iSec) == true&& 
				iMin >= 0 && iMin <= 59 && iSec >= 0 && iSec <= 59) {
				strFormated = GetFormatedTime(iMin*60 + iSec);
				return true;
			}
			strFormated = "00:00";
			return false;
		}
		#endregion Input Key Processing functions
		#region Input Char Processing functions
		protected override void OnKeyPress(KeyPressEventArgs e) {
			if(e.KeyChar == '\b') {
				//	we just need to move the caret back one
				return;
			}
			// A second separator is never typed; if the caret sits just before the existing one,
			// the key only steps over it.
			if(e.KeyChar == m_chSeparator) {
				if(Text.IndexOf(m_chSeparator) >= 0) {
					if(base.SelectionLength == 0) {
						if(base.SelectionStart < Text.Length && Text[base.SelectionStart] == m_chSeparator) {
							base.SelectionStart += 1;
						}
					}
					e.Handled = true;
					return;
				}
			}
			else if(e.KeyChar < '0' || e.KeyChar > '9') {
				e.Handled = true;
				return;
			}
			m_bStopAutoSet = false;
			if(base.SelectionLength == 0) {
				// On the separator, time input jumps to the seconds. Duration input jumps to the
				// fraction only once the integer part has as many digits as MaxValue, so with a
				// max of 100 the caret in '12.5' stays at 2 and the digit is inserted.
				if(base.SelectionStart < Text.Length && Text[base.SelectionStart] == m_chSeparator) {
					if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
						if(base.SelectionStart >= Convert.ToString((int)m_fMax).Length) {
							base.SelectionStart += 1;
						}
					}
					else {
						base.SelectionStart += 1;
					}
				}
			}
			int iStart = base.SelectionStart;
			int iSelLeng = base.SelectionLength;
			int iStop = base.SelectionStart + base.SelectionLength;
			string strProposed = "";
			string strTextFront = (iStart > 0) ? Text.Substring(0, iStart): "";
			string strTextBack = (iStop < Text.Length) ? Text.Substring(iStop): "";
			string strFormated = "";
			// Digits normally replace the selection, or the character at the caret; only an
			// insertion before the duration separator that stays within the allowed length is a
			// true insert.
			bool bWillOverWrite = true;
			if(m_ControlTypeEx == ControlTypeEx.DurationControl) {
				if(base.SelectionLength == 0) {
					if(base.SelectionStart < Text.Length && Text[base.SelectionStart] == m_chSeparator) {
						strProposed = String.Format("{0}{1}{2}", strTextFront, e.KeyChar, strTextBack);							
						bWillOverWrite = WillNewOverwrite(strProposed);
					}
				}
			}
			// Overwriting at the end of the text has nothing to replace, so the key is dropped.
			if(bWillOverWrite == true && base.SelectionStart >= Text.Length) {
				e.Handled = true;
				return;
			}
			if(bWillOverWrite) {
				if(iSelLeng > 0) {
					strProposed = String.Format("{0}{1}{2}", strTextFront, e.KeyChar, strTextBack);
				}
				else if(strTextBack.Length > 0) {
					strProposed = String.Format("{0}{1}{2}", strTextFront, e.KeyChar, strTextBack.Substring(1));			
				}
				else if(strTextFront.Length > 1) {
					strProposed = String.Format("{0}{1}", strTextFront.Substring(0, strTextFront.Length - 1), e.KeyChar);
				}
				else {
					strProposed = Convert.ToString(e.KeyChar);
				}
			}
			// The TextBox never inserts the character itself; only validated text is applied, and
			// an invalid result such as '12:74' leaves the text as it was.
			e.Handled = true;
			if(NewValueIsValid(strProposed, out strFormated)) {
				Text = strFormated;
				SelectionLength = 0;
				base.SelectionStart = ((iStart + 1) <= strProposed.Length)? (iStart + 1): iStart;
			}
			#region If we just typed a character and the caret is on a separator skip it
			// After typing '3' and then '5' at the start of '12:34', the caret lands on ':' at 2
			// and is moved to 3, the first seconds digit.
			if(m_ControlTypeEx == ControlTypeEx.TimeControl) {
				if(base.SelectionStart >= 0 && base.SelectionStart < Text.Length) {
					if(Text[base.SelectionStart] == m_chSeparator) {
						base.SelectionStart += 1;
					}
				}
			}
			#endregion If we just typed a character and the caret is on a separator skip it
			base.OnKeyPress(e);
		}
		#endregion Input Char Processing functions
	}
}

/*
 * Checks the spin box used for the start time and the duration. TimeControl shows seconds as
 * mm:ss, and DurationControl shows one decimal. Typed digits go through the inner UpDownTextBox,
 * which replaces digits in place and keeps the text formatted. The arrow clicks and keys step
 * CurrentValue within MinValue and MaxValue, and changing a limit clamps the current value.
 */
using System.Windows.Forms;
using IxsaLin;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// The start-time (mm:ss) and duration (decimal) boxes of the main window.
	/// </summary>
	public class SpinBoxTests
	{
		static UpDownPicButtonControl NewBox(ControlTypeEx type, float min, float max, float inc)
		{
			UpDownPicButtonControl box = new UpDownPicButtonControl();
			box.Size = new System.Drawing.Size(80, 20);
			box.ControlType = type;
			box.MaxValue = max;
			box.MinValue = min;
			box.Increment = inc;
			box.AllowValueRollover = false;
			// Painting lays out the box, so the click positions in the tests hit its arrows.
			Ui.Paint(box);
			return box;
		}

		[Fact]
		public void TypingATimeSetsSecondsAndRaisesValueChanged()
		{
			UpDownPicButtonControl box = NewBox(ControlTypeEx.TimeControl, 0, 3599, 1);
			int changes = 0;
			box.ValueChanged += delegate { changes++; };
			UpDownTextBox edit = Ui.Field<UpDownTextBox>(box, "m_edit");
			Assert.Equal("00:00", edit.Text);
			edit.SelectionStart = 0;
			// Digits typed from the start fill mm:ss in order: 02:05 is 2 × 60 + 5 = 125 seconds.
			Ui.Type(edit, "0205");
			Assert.Equal("02:05", edit.Text);
			Assert.Equal(125f, box.CurrentValue);
			Assert.True(changes > 0);
			// Letters are refused; a minute past 59 is not a valid time.
			edit.SelectionStart = 0;
			// x is refused, and 7 in the first minute digit would give 72 minutes, so the text
			// stays 02:05.
			Ui.Type(edit, "x7");
			Assert.Equal("02:05", edit.Text);
			// A selected digit is what a digit replaces and Backspace zeroes, the first one too.
			edit.Select(1, 1);
			Ui.Type(edit, "3");
			Assert.Equal("03:05", edit.Text);
			edit.Select(1, 1);
			Ui.Key(edit, Keys.Back);
			Assert.Equal("00:05", edit.Text);
			edit.Select(0, 1);
			Ui.Key(edit, Keys.Back);
			Assert.Equal("00:05", edit.Text);
		}

		[Fact]
		public void TypingADurationKeepsOneDecimal()
		{
			// The decimal point is the same whatever the user's culture.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// German culture writes a comma as the decimal point, yet the box must still show 5.0.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				UpDownPicButtonControl box = NewBox(ControlTypeEx.DurationControl, 1, 30, 1);
				box.CurrentValue = 5;
				UpDownTextBox edit = Ui.Field<UpDownTextBox>(box, "m_edit");
				Assert.Equal("5.0", edit.Text);
				edit.SelectionStart = 0;
				Ui.Type(edit, "2");
				Assert.Equal("2.0", edit.Text);
				Assert.Equal(2f, box.CurrentValue);
				// A selected digit is replaced, the last one too.
				edit.Select(0, 1);
				Ui.Type(edit, "3");
				Assert.Equal("3.0", edit.Text);
				// Position 2 is the digit after the point in "3.0".
				edit.Select(2, 1);
				Ui.Type(edit, "5");
				Assert.Equal("3.5", edit.Text);
				Assert.Equal(3.5f, box.CurrentValue);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ArrowsStepAndStopAtTheLimitsWithoutRollover()
		{
			UpDownPicButtonControl box = NewBox(ControlTypeEx.DurationControl, 1, 3, 1);
			box.CurrentValue = 2;
			// Five pixels in from the right edge is the arrow column; the top half steps up and
			// the bottom half steps down.
			int x = box.Width - 5;
			Ui.Click(box, x, 2);
			Assert.Equal(3f, box.CurrentValue);
			Ui.Click(box, x, 2);
			Assert.Equal(3f, box.CurrentValue);
			Ui.Click(box, x, box.Height - 2);
			Ui.Click(box, x, box.Height - 2);
			// Three steps down from 3 stop at the minimum of 1.
			Ui.Click(box, x, box.Height - 2);
			Assert.Equal(1f, box.CurrentValue);
			UpDownTextBox edit = Ui.Field<UpDownTextBox>(box, "m_edit");
			// PageUp goes from 1 to the maximum of 3 in one key press.
			Ui.Key(edit, Keys.PageUp);
			Assert.Equal(3f, box.CurrentValue);
		}

		[Fact]
		public void LimitsClampTheValueAndOutOfRangeValuesAreIgnored()
		{
			UpDownPicButtonControl box = NewBox(ControlTypeEx.TimeControl, 0, 3599, 1);
			box.CurrentValue = 200;
			// Lowering MaxValue below 200 clamps the value to 90, shown as 01:30.
			box.MaxValue = 90;
			Assert.Equal(90f, box.CurrentValue);
			Assert.Equal("01:30", Ui.Field<UpDownTextBox>(box, "m_edit").Text);
			// A value above the maximum is ignored, not clamped, so 90 stays.
			box.CurrentValue = 120;
			Assert.Equal(90f, box.CurrentValue);
			box.CurrentValue = 30;
			// Raising MinValue above 30 clamps the value up to 60.
			box.MinValue = 60;
			Assert.Equal(60f, box.CurrentValue);
		}
	}
}

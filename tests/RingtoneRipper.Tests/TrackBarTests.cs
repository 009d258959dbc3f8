using System.Drawing;
using IxsaLin;
using Xunit;

namespace RingtoneRipper.Tests
{
	/// <summary>
	/// The main window's slider: the tracker is the start time, the knob inside it the duration.
	/// </summary>
	public class TrackBarTests
	{
		static TransparentTrackBar NewBar()
		{
			TransparentTrackBar bar = new TransparentTrackBar();
			bar.Size = new Size(350, 20);
			bar.TrackerSize = 100;
			bar.Minimum = 0;
			bar.Maximum = 100;
			bar.KnobMinimum = 0;
			bar.KnobMaximum = 30;
			bar.KnobWidth = 10;
			bar.KnobValue = 20;
			Ui.Paint(bar).Dispose();
			return bar;
		}

		[Fact]
		public void ClickingBesideTheTrackerMovesItThere()
		{
			TransparentTrackBar bar = NewBar();
			int changes = 0;
			bar.ValueChanged += delegate { changes++; };
			Ui.Click(bar, 175, 10);
			Assert.Equal(50, bar.Value);
			Ui.Paint(bar).Dispose();
			Ui.Click(bar, 340, 10);
			Assert.Equal(100, bar.Value);
			Ui.Paint(bar).Dispose();
			Ui.Click(bar, 5, 10);
			Assert.Equal(0, bar.Value);
			Assert.Equal(3, changes);
		}

		[Fact]
		public void MaximumOnTheLeftMirrorsTheValue()
		{
			TransparentTrackBar bar = NewBar();
			bar.MaximumValueSide = TransparentTrackBar.MaximumSide.Left;
			Ui.Paint(bar).Dispose();
			Ui.Click(bar, 100, 10);
			Assert.Equal(81, bar.Value);
		}

		[Fact]
		public void DraggingTheKnobChangesTheDurationInsideTheTracker()
		{
			TransparentTrackBar bar = NewBar();
			int changes = 0;
			bar.ValueChangedKnob += delegate { changes++; };
			// The knob sits at 1 + 20 * 90 / 30 = 61.
			Ui.Mouse(bar, "OnMouseDown", 63, 10);
			Ui.Mouse(bar, "OnMouseMove", 200, 10);
			Ui.Mouse(bar, "OnMouseUp", 200, 10);
			Assert.Equal(30, bar.KnobValue);
			Assert.Equal(0, bar.Value);
			Ui.Paint(bar).Dispose();
			Ui.Mouse(bar, "OnMouseDown", 93, 10);
			Ui.Mouse(bar, "OnMouseMove", -50, 10);
			Ui.Mouse(bar, "OnMouseUp", -50, 10);
			Assert.Equal(0, bar.KnobValue);
			Assert.Equal(2, changes);
		}

		[Fact]
		public void PaintingDrawsTheTrackerWhereValuePutsIt()
		{
			TransparentTrackBar bar = NewBar();
			bar.ControlCornerStyle = TransparentTrackBar.CornerStyles.Square;
			bar.TransparencyBar = 255;
			bar.TransparencyTracker = 255;
			bar.BarColor = Color.Blue;
			bar.TrackerColor = Color.Red;
			bar.KnobValue = 0;
			bar.Value = 50;
			using (Bitmap bmp = Ui.Paint(bar))
			{
				// 1 + 50 * (350 - 100 - 2) / 100 = 125: the tracker spans 125 to 225.
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(180, 15).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(60, 15).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(300, 15).ToArgb());
			}
			// The knob moved with the tracker: a press on it drags the knob, not the tracker.
			Ui.Mouse(bar, "OnMouseDown", 127, 10);
			Ui.Mouse(bar, "OnMouseMove", 180, 10);
			Assert.Equal(50, bar.Value);
			Assert.NotEqual(0, bar.KnobValue);
		}
	}
}

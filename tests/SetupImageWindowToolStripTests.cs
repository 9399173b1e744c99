/*
 * Checks SetupImageWindowToolStrip bound to the host's window: arrow buttons placed on the window,
 * the zoom percent box, state that follows the window, rebinding and release on dispose. Further
 * tests drive the hand, zoom, fit, move and overview buttons. They also cover the percent box's
 * key filter, clamp and validation, the held-arrow repeat timer, the thumbnail size limit, the
 * position label and the tooltips set on load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FZ_CustomControl;
using Xunit;

public class SetupImageWindowToolStripTests
{
	private static T Item<T>(Host host, string name)
	{
		return Host.Get<T>(host.Strip, name);
	}

	[Fact]
	public void BindingPlacesArrowsShowsZoomFollowsTheWindowAndLetsGo()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			Assert.Same(w, Item<Button>(host, "btnMoveLeft").Parent);
			// The left arrow sits 3 pixels in and is centred down the 300-pixel-high window: (300
			// − 100) / 2 = 100.
			Assert.Equal(new Point(3, (300 - 100) / 2), Item<Button>(host, "btnMoveLeft").Location);
			// Zoom is shown as a percentage with three decimals, so magnification 2 reads 200.000.
			Assert.Equal("200.000", Item<ToolStripTextBox>(host, "txtZoomScale").Text);

			w.Visible = false;
			Assert.False(host.Strip.Visible);
			w.Visible = true;
			Assert.True(host.Strip.Visible);
			w.Enabled = false;
			Assert.False(host.Strip.Enabled);
			w.Enabled = true;

			var second = new SetupImageWindow { Bounds = new Rectangle(0, 0, 400, 300), unitNo = 0 };
			host.Form.Controls.Add(second);
			host.Strip.ImageWindow = second;
			// Once the strip is bound to the second window, hiding the first no longer hides the
			// strip.
			w.Visible = false;
			Assert.True(host.Strip.Visible);

			// Disposing the bound window unbinds the strip.
			second.Dispose();
			Assert.Null(host.Strip.ImageWindow);
		}
	}

	[Fact]
	public void CursorButtonsSwitchHandMode()
	{
		using (var host = new Host().Show())
		{
			Item<ToolStripButton>(host, "btnHandCursor").PerformClick();
			Assert.True(host.Window.HandMode);
			Item<ToolStripButton>(host, "btnDefaultCursor").PerformClick();
			Assert.False(host.Window.HandMode);
		}
	}

	[Fact]
	public void ZoomButtonsZoomAboutTheCentreAndEnterAppliesThePercentBox()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			// Zoom in multiplies by 1.1 about the centre (200, 150), keeping image point (100, 75)
			// there: origin = (200 − 100 × 2.2, 150 − 75 × 2.2) = (−20, −15). Zoom out then gives
			// 2.2 × 0.9 = 1.98.
			Item<ToolStripButton>(host, "btnZoomIn").PerformClick();
			Assert.Equal(2.2, w.GetMagnification, 6);
			Assert.Equal(new Point(-20, -15), w.origin);
			Item<ToolStripButton>(host, "btnZoomOut").PerformClick();
			Assert.Equal(1.98, w.GetMagnification, 6);
			Item<ToolStripButton>(host, "btnFit").PerformClick();
			Assert.Equal(2, w.GetMagnification);
			Assert.Equal(Point.Empty, w.origin);

			ToolStripTextBox box = Item<ToolStripTextBox>(host, "txtZoomScale");
			Assert.Equal(70, box.TextBox.Width);
			box.Focus();
			box.Text = "350";
			// Enter applies the typed percent, so 350 gives magnification 3.5, and the box is
			// rewritten in the three-decimal form.
			Host.Raise(box.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Host.Pump();
			Assert.Equal(3.5, w.GetMagnification, 6);
			Assert.Equal("350.000", box.Text);
		}
	}

	[Fact]
	public void PercentBoxRefusesLettersClampsTo1600AndCancelsNonNumbers()
	{
		using (var host = new Host().Show())
		{
			ToolStripTextBox box = Item<ToolStripTextBox>(host, "txtZoomScale");
			// Letters, including e, and the minus sign are swallowed, while digits, the decimal
			// point and backspace pass through.
			foreach (char c in "a-e")
			{
				var press = new KeyPressEventArgs(c);
				Host.Raise(box.TextBox, "OnKeyPress", press);
				Assert.True(press.Handled);
			}
			foreach (char c in "7.\b")
			{
				var press = new KeyPressEventArgs(c);
				Host.Raise(box.TextBox, "OnKeyPress", press);
				Assert.False(press.Handled);
			}

			// 2500 is held to 1600, which sets magnification 16.
			box.Text = "2500";
			Host.Raise(box.TextBox, "OnValidating", new CancelEventArgs());
			Host.Raise(box.TextBox, "OnValidated", EventArgs.Empty);
			Assert.Equal("1600.000", box.Text);
			Assert.Equal(16, host.Window.GetMagnification, 6);

			// Text that does not parse as a number cancels validation.
			box.Text = "1.2.3";
			var validating = new CancelEventArgs();
			Host.Raise(box.TextBox, "OnValidating", validating);
			Assert.True(validating.Cancel);
		}
	}

	[Fact]
	public void MoveButtonShowsArrowsAndAHeldArrowRepeats()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			Button left = Item<Button>(host, "btnMoveLeft");
			Button right = Item<Button>(host, "btnMoveRight");
			Assert.False(left.Visible);
			Item<ToolStripButton>(host, "btnMove").PerformClick();
			Assert.True(left.Visible);

			// With the default step, one click of the left arrow moves the origin 20 pixels right.
			left.PerformClick();
			Assert.Equal(new Point(20, 0), w.origin);

			host.Strip.MoveLength = 5;
			Host.Raise(right, "OnMouseDown", Host.Mouse(MouseButtons.Left, 5, 5));
			System.Windows.Forms.Timer timer = Item<System.Windows.Forms.Timer>(host, "timerPushButton");
			Assert.Equal(500, timer.Interval);
			// The first step comes after 500 ms, then one each 100 ms: three steps take 700 ms.
			DateTime start = DateTime.Now;
			// The loop polls for up to 5 seconds until three 5-pixel steps take X from 20 to 5.
			// The 690 ms check leaves a little slack under 700.
			while (w.origin.X > 20 - 3 * 5 && DateTime.Now < start.AddSeconds(5))
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.Equal(20 - 3 * 5, w.origin.X);
			Assert.True(DateTime.Now - start >= TimeSpan.FromMilliseconds(690));
			// After the first tick the timer's interval drops to 100 ms, and releasing the button
			// stops the timer.
			Assert.Equal(100, timer.Interval);
			Host.Raise(right, "OnMouseUp", Host.Mouse(MouseButtons.Left, 50, 50));
			Assert.False(timer.Enabled);
		}
	}

	[Fact]
	public void OverviewShowsTheWholeImageWithAFrameAndClickingPans()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			SetupImageWindow thumbnail = Item<SetupImageWindow>(host, "imgThumbnail");
			w.magnification = 4;
			w.origin = Point.Empty;
			Item<ToolStripButton>(host, "btnThumbnail").PerformClick();
			Host.Pump();
			Assert.True(thumbnail.Visible);
			Assert.Same(host.Form, thumbnail.Parent);
			Assert.Equal(new Size(172, 129), thumbnail.Size);

			Bitmap shot = Host.Shot(thumbnail);
			// A small count of red pixels on row 5 shows the view frame crosses that row without
			// running along it.
			int red = 0;
			for (int x = 0; x < shot.Width; x++)
			{
				if (shot.GetPixel(x, 5).R > 200 && shot.GetPixel(x, 5).B < 50)
				{
					red++;
				}
			}
			Assert.InRange(red, 1, 4);

			// A click near the thumbnail's lower right moves the main view there, taking both
			// origin coordinates well below zero.
			Host.Raise(thumbnail, "OnMouseDown", Host.Mouse(MouseButtons.Left, 150, 100));
			Host.Raise(thumbnail, "OnMouseUp", Host.Mouse(MouseButtons.Left, 150, 100));
			Assert.True(w.origin.X < -300 && w.origin.Y < -200);
		}
	}

	[Fact]
	public void ThumbnailMaximumSizeRefusesEmptyAndNegativeSizes()
	{
		using (var host = new Host())
		{
			Assert.Throws<ArgumentOutOfRangeException>(() => host.Strip.ThumbnailMaximumSize = Size.Empty);
			Assert.Throws<ArgumentOutOfRangeException>(() => host.Strip.ThumbnailMaximumSize = new Size(-1, 100));
			Assert.Throws<ArgumentOutOfRangeException>(() => host.Strip.ThumbnailMaximumSize = new Size(100, -1));
			// A zero height is accepted. The thumbnail then takes width 100 and height 75, the
			// same 4:3 shape as 172 by 129.
			host.Strip.ThumbnailMaximumSize = new Size(100, 0);
			host.Show();
			Item<ToolStripButton>(host, "btnThumbnail").PerformClick();
			Assert.Equal(new Size(100, 75), Item<SetupImageWindow>(host, "imgThumbnail").Size);
		}
	}

	[Fact]
	public void PositionLabelFollowsTheMouseAndTheDisplay()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			ToolStripLabel label = Item<ToolStripLabel>(host, "lblLocationInfo");
			// The label shows the image point under the pointer: (100, 60) / 2 = (50, 30).
			Host.Raise(w, "OnMouseMove", Host.Mouse(MouseButtons.None, 100, 60));
			Assert.Equal("(50, 30)", label.Text);
			Host.Raise(w, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal("", label.Text);

			// Moving the cursor without a mouse event still updates the label. After zoom in it
			// reads ((100 + 20) / 2.2, (60 + 15) / 2.2) = (54.5, 34.1), shown truncated as (54,
			// 34).
			Cursor.Position = w.PointToScreen(new Point(100, 60));
			Host.Pump();
			Assert.Equal("(50, 30)", label.Text);
			Item<ToolStripButton>(host, "btnZoomIn").PerformClick();
			Host.Pump();
			Assert.Equal("(54, 34)", label.Text);
		}
	}

	[Fact]
	public void FormLoadSetsTooltipsFromTextDataAndResetsTheZoom()
	{
		using (var host = new Host())
		{
			// A zoom set before Show is reset to 2 when the form loads.
			host.Window.magnification = 5;
			host.Show();
			Assert.Equal(2, host.Window.GetMagnification);
			Assert.Equal("Fit the image to the window", Item<ToolStripButton>(host, "btnFit").ToolTipText);
			Assert.Equal("Show the overview of the image", Item<ToolStripButton>(host, "btnThumbnail").ToolTipText);
		}
	}
}

/*
 * Checks SetupImageWindow's drawing and view arithmetic by capturing the control with Host.Shot
 * and testing single pixels. Overlay calls made inside DisplayUpdate take image coordinates, which
 * map to control coordinates as image × magnification + origin. Further tests cover the
 * figure-table header check, fit and 1:1 zoom, hand-mode routing of mouse events, cursor states
 * and focus among sibling windows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FZ_CustomControl;
using FZ_FormBase;
using Xunit;

public class SetupImageWindowTests
{
	/// <summary>
	/// Thresholds rather than equality let a pixel count as red without being exactly Color.Red.
	/// </summary>
	private static bool IsRed(Color c)
	{
		return c.R > 200 && c.G < 50 && c.B < 50;
	}

	[Fact]
	public void OverlayIsDrawnThroughZoomAndOriginOverClearedGraphics()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			w.magnification = 2;
			w.origin = new Point(20, 10);
			w.DrawColor = Color.Red;
			w.DisplayUpdate += delegate
			{
				w.ClearGraphics();
				w.DrawRectangle(10, 10, 50, 40);
				w.DrawLine(60, 100, 100, 100);
				w.DrawCircle(150, 60, 20);
			};
			Bitmap shot = Host.Shot(w);
			// Image (10, 10) is control (40, 30) at zoom 2; (50, 40) is (120, 90).
			Assert.True(IsRed(shot.GetPixel(80, 30)));
			Assert.True(IsRed(shot.GetPixel(40, 60)));
			Assert.True(IsRed(shot.GetPixel(120, 60)));
			// The line runs at y 210 from x 140 to 220; the circle, centred on (320, 130), has radius 40.
			Assert.True(IsRed(shot.GetPixel(180, 210)));
			Assert.True(IsRed(shot.GetPixel(320, 90)));
			Assert.True(IsRed(shot.GetPixel(315, 130)));
			// Inside the rectangle and away from every shape the pixel reads black, so the
			// rectangle is drawn only as an outline.
			Assert.Equal(Color.FromArgb(0, 0, 0), shot.GetPixel(80, 60));
			Assert.Equal(Color.FromArgb(0, 0, 0), shot.GetPixel(300, 200));
		}
	}

	[Fact]
	public void FigureTableDrawsOnlyWhenItsByteSizeMatchesTheHeader()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			// Two figures, 9 ints = 36 bytes: a CROSS at (50, 50) and a BOX (100, 20)-(150, 60).
			int[] table = { (2 << 16) | 36, (int)FIG_TYPE.CROSS, 50, 50, (int)FIG_TYPE.BOX, 100, 20, 150, 60 };
			w.DisplayUpdate += delegate { w.DrawFigure(table); };
			Bitmap shot = Host.Shot(w);
			// At zoom 2 the cross is centred on (100, 100): green on a white plus.
			Assert.Equal(Color.FromArgb(0, 128, 0), shot.GetPixel(105, 100));
			Assert.Equal(Color.FromArgb(255, 255, 255), shot.GetPixel(105, 101));
			// The box corners map to (200, 40) and (300, 120), so (250, 40) lies on its top edge.
			Assert.Equal(Color.FromArgb(0, 128, 0), shot.GetPixel(250, 40));

			// A byte size of 40 no longer matches the 36-byte table, and both spots read blue, so
			// neither figure is drawn.
			table[0] = (2 << 16) | 40;
			shot = Host.Shot(w);
			Assert.Equal(Color.FromArgb(0, 0, 255), shot.GetPixel(105, 100));
			Assert.Equal(Color.FromArgb(0, 0, 255), shot.GetPixel(250, 40));
		}
	}

	[Fact]
	public void ZoomFitOriginalKeepsTheCentreAndLawPointInvertsTheView()
	{
		using (var host = new Host(100, 50).Show())
		{
			SetupImageWindow w = host.Window;
			w.magnification = 3;
			// In the 400 by 300 window, fit takes the smaller ratio: 400 / 100 = 4 against 300 /
			// 50 = 6.
			w.SetZoomFit();
			Assert.Equal(4, w.GetMagnification);
			Assert.Equal(Point.Empty, w.origin);

			// The centre (200, 150) shows image point (50, 37); at 1:1 it stays there.
			w.SetZoomOriginal();
			Assert.Equal(1, w.GetMagnification);
			// At 1:1 the origin is the centre minus the image point: (200 − 50, 150 − 37) = (150,
			// 113).
			Assert.Equal(new Point(150, 113), w.origin);
			Assert.Equal(new Point(50, 37), w.GetLawPoint(200, 150));
		}
	}

	[Fact]
	public void HandModeRoutesMouseEventsAndCursorStatesShowTheirCursors()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			int plain = 0, hand = 0;
			w.MouseDown += delegate { plain++; };
			w.HandModeMouseDown += delegate { hand++; };

			// Outside hand mode a left press raises MouseDown and a middle press raises
			// HandModeMouseDown. In hand mode the left press also goes to HandModeMouseDown.
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Left, 5, 5));
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Middle, 5, 5));
			Assert.Equal(1, plain);
			Assert.Equal(1, hand);
			w.HandMode = true;
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Left, 5, 5));
			Assert.Equal(1, plain);
			Assert.Equal(2, hand);

			w.CurrentCursorState = CursorState.Hand;
			Cursor handCursor = w.Cursor;
			w.CurrentCursorState = CursorState.Grip;
			Assert.NotSame(handCursor, w.Cursor);
			Assert.NotEqual(Cursors.Default, w.Cursor);
			w.CurrentCursorState = CursorState.Default;
			Assert.Equal(Cursors.Default, w.Cursor);
		}
	}

	[Fact]
	public void LeftClickFocusesOneWindowAmongSiblingsAndDrawsItsFrame()
	{
		using (var host = new Host().Show())
		{
			// The second window overlaps the host's window and is brought in front of it.
			var other = new SetupImageWindow { Bounds = new Rectangle(0, 0, 100, 80), FrameVisible = true };
			host.Form.Controls.Add(other);
			other.BringToFront();
			host.Window.FrameVisible = true;

			Host.Raise(other, "OnMouseUp", Host.Mouse(MouseButtons.Left, 5, 5));
			Host.Raise(host.Window, "OnMouseUp", Host.Mouse(MouseButtons.Left, 300, 200));
			Assert.True(host.Window.Focused);
			Assert.False(other.Focused);
			// The other window also reports the host's window as focused, and only the focused
			// window draws its light blue frame.
			Assert.Same(host.Window, other.GetFocusedWindow());
			Assert.Equal(Color.LightBlue.ToArgb(), Host.Shot(host.Window).GetPixel(300, 1).ToArgb());
			Assert.NotEqual(Color.LightBlue.ToArgb(), Host.Shot(other).GetPixel(50, 1).ToArgb());
		}
	}
}

/*
 * Checks the ImageWindowWrapper that the host's tool strip holds as imgMain, acting on the host's
 * SetupImageWindow. It covers wheel zoom about the pointer, zoom held between ZoomMin and ZoomMax,
 * drag panning, the middle double-click reset and resizing to a set aspect. Each test shows its
 * own Host, calls the window's mouse handlers by name and reads back magnification, origin and
 * cursor state.
 */
using System.Drawing;
using System.Windows.Forms;
using FZ_CustomControl;
using Xunit;

public class ImageWindowWrapperTests
{
	private static ImageWindowWrapper Wrapper(Host host)
	{
		return Host.Get<ImageWindowWrapper>(host.Strip, "imgMain");
	}

	[Fact]
	public void WheelZoomsAboutThePointerAndReportsTheChange()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			int changes = 0;
			Wrapper(host).MagnificationChanged += delegate { changes++; };
			// From the starting zoom of 2, one notch up gives 2 × (1 + 0.5) = 3, and one notch
			// down gives 3 × (1 − 0.5) = 1.5.
			Wrapper(host).ZoomRatio = 0.5;
			// The image point under (100, 80) is kept so the test can show it stays under the
			// pointer after the zoom.
			Point under = w.GetLawPoint(100, 80);

			Host.Raise(w, "OnMouseWheel", Host.Mouse(MouseButtons.None, 100, 80, 0, 120));
			Assert.Equal(3, w.GetMagnification, 6);
			Assert.Equal(under, w.GetLawPoint(100, 80));
			Assert.Equal(1, changes);

			Host.Raise(w, "OnMouseWheel", Host.Mouse(MouseButtons.None, 100, 80, 0, -120));
			Assert.Equal(1.5, w.GetMagnification, 6);
			Assert.Equal(2, changes);
		}
	}

	[Fact]
	public void ZoomIsClampedAndAnUnchangedZoomIsNotReported()
	{
		using (var host = new Host().Show())
		{
			ImageWindowWrapper wrapper = Wrapper(host);
			int changes = 0;
			wrapper.MagnificationChanged += delegate { changes++; };
			// The limits bracket the starting zoom of 2. ZoomIn's 2.2 is held to 2.1, and a second
			// ZoomIn leaves 2.1 unchanged, so no second event is raised.
			wrapper.ZoomMax = 2.1;
			wrapper.ZoomMin = 1.9;

			wrapper.ZoomIn(Point.Empty);
			Assert.Equal(2.1, host.Window.GetMagnification, 6);
			wrapper.ZoomIn(Point.Empty);
			Assert.Equal(2.1, host.Window.GetMagnification, 6);
			Assert.Equal(1, changes);

			// With ratio 0.5, 2.1 × 0.5 = 1.05 falls below ZoomMin and is held at 1.9.
			wrapper.ZoomRatio = 0.5;
			wrapper.ZoomOut(Point.Empty);
			Assert.Equal(1.9, host.Window.GetMagnification, 6);
			Assert.Equal(2, changes);
		}
	}

	[Fact]
	public void MiddleOrHandModeDragPansAndMiddleDoubleClickResets()
	{
		using (var host = new Host().Show())
		{
			SetupImageWindow w = host.Window;
			// A left drag outside hand mode leaves the origin where it was.
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Left, 50, 50));
			Host.Raise(w, "OnMouseMove", Host.Mouse(MouseButtons.Left, 60, 45));
			Host.Raise(w, "OnMouseUp", Host.Mouse(MouseButtons.Left, 60, 45));
			Assert.Equal(Point.Empty, w.origin);

			// The origin moves by each pointer step: (10, −5) then (10, 0) adds up to (20, −5).
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Middle, 50, 50));
			Host.Raise(w, "OnMouseMove", Host.Mouse(MouseButtons.Middle, 60, 45));
			Host.Raise(w, "OnMouseMove", Host.Mouse(MouseButtons.Middle, 70, 45));
			Host.Raise(w, "OnMouseUp", Host.Mouse(MouseButtons.Middle, 70, 45));
			Assert.Equal(new Point(20, -5), w.origin);

			w.HandMode = true;
			Host.Raise(w, "OnMouseDown", Host.Mouse(MouseButtons.Left, 50, 50));
			Assert.Equal(CursorState.Grip, w.CurrentCursorState);
			Host.Raise(w, "OnMouseMove", Host.Mouse(MouseButtons.Left, 40, 50));
			Host.Raise(w, "OnMouseUp", Host.Mouse(MouseButtons.Left, 40, 50));
			Assert.Equal(new Point(10, -5), w.origin);
			Assert.Equal(CursorState.Hand, w.CurrentCursorState);

			// A middle double-click resets the zoom to 2 and the origin to empty, whatever the
			// zoom was before.
			w.magnification = 3;
			Host.Raise(w, "OnMouseDoubleClick", Host.Mouse(MouseButtons.Middle, 5, 5, 2));
			Assert.Equal(2, w.GetMagnification);
			Assert.Equal(Point.Empty, w.origin);
		}
	}

	[Fact]
	public void AspectRateKeepsTheWindowsAspectOnResize()
	{
		using (var host = new Host().Show())
		{
			// With AspectRate 0.5 the height follows width × 0.5, so width 300 gives height 150.
			Wrapper(host).AspectRate = 0.5;
			host.Window.Size = new Size(400, 300);
			host.Window.Size = new Size(300, 300);
			Assert.Equal(new Size(300, 150), host.Window.Size);
		}
	}
}

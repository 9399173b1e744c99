// Test helper: the host's part as the example does it, a form from the stand-in holding an image
// window over a bound toolstrip and a check box, plus reflection into the controls' private parts.
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FZ_CustomControl;
using FZ_FormBase;

internal sealed class Host : IDisposable
{
	public readonly FZ_FormBase.FZ_FormBase Form = new FZ_FormBase.FZ_FormBase { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(420, 380) };
	public readonly SetupImageWindow Window = new SetupImageWindow { Bounds = new Rectangle(0, 0, 400, 300) };
	public readonly SetupImageWindowToolStrip Strip = new SetupImageWindowToolStrip { Bounds = new Rectangle(0, 300, 400, 31) };
	public readonly CheckBoxEx Box = new CheckBoxEx { UnitNo = 0, Bounds = new Rectangle(0, 340, 200, 24) };

	/// <summary>
	/// Unit 0's image: width x height, blue.
	/// </summary>
	public Host(int width = 200, int height = 150)
	{
		var image = new Bitmap(width, height);
		using (Graphics g = Graphics.FromImage(image))
		{
			g.Clear(Color.Blue);
		}
		ImageWindowS.SetUnitImage(0, image);
		Window.unitNo = 0;
		Box.RefreshWindow = Window;
		Form.Controls.AddRange(new Control[] { Window, Strip, Box });
		Strip.ImageWindow = Window;
	}

	public Host Show()
	{
		Form.Show();
		Pump();
		return this;
	}

	public static void Pump()
	{
		for (int i = 0; i < 8; i++)
		{
			Application.DoEvents();
			Thread.Sleep(15);
		}
	}

	/// <summary>
	/// What the screen shows of control c after it is repainted.
	/// </summary>
	public static Bitmap Shot(Control c)
	{
		c.Refresh();
		Pump();
		var shot = new Bitmap(c.Width, c.Height);
		using (Graphics g = Graphics.FromImage(shot))
		{
			g.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, c.Size);
		}
		return shot;
	}

	public static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	/// <summary>
	/// Calls a protected On* method of c, as the window system would.
	/// </summary>
	public static void Raise(object c, string method, EventArgs e)
	{
		c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
	}

	public static MouseEventArgs Mouse(MouseButtons button, int x, int y, int clicks = 1, int delta = 0)
	{
		return new MouseEventArgs(button, clicks, x, y, delta);
	}

	public void Dispose()
	{
		Form.Dispose();
		Pump();
	}
}

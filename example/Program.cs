// The library's example: it does the host's part (a form, unit 0's image, one parameter and one
// region) through the stand-ins in stubs/, and shows the library's controls on the form.
using System;
using System.Drawing;
using System.Windows.Forms;
using FZ_CustomControl;
using FZ_FormBase;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		Image image = null;
		try
		{
			image = args.Length == 1 ? Image.FromFile(args[0]) : null;
		}
		catch (Exception)
		{
		}
		if (image == null)
		{
			Console.Error.WriteLine("usage: Example.exe IMAGE (an image file to show as unit 0's image)");
			return 1;
		}

		// The host's data: unit 0's image, its parameter "ShowRegion" and its figure 0, a box over
		// the middle of the image (header: count 1, 6 ints = 24 bytes).
		ImageWindowS.SetUnitImage(0, image);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "ShowRegion", 1, "Show region", true, false);
		int[] region = { (1 << 16) | 24, (int)FIG_TYPE.BOX, image.Width / 4, image.Height / 4, image.Width * 3 / 4, image.Height * 3 / 4 };
		FZInterface.SetFigure(null, DATATYPE.UnitData, 0, 0, ref region);

		var form = new FZ_FormBase.FZ_FormBase { Text = "FZ_CustomControl example", ClientSize = new Size(640, 540) };
		var window = new SetupImageWindow { unitNo = 0, FrameVisible = true, Bounds = new Rectangle(0, 0, 640, 480) };
		var strip = new SetupImageWindowToolStrip { Bounds = new Rectangle(0, 480, 640, 31) };
		var check = new CheckBoxEx { UnitNo = 0, TextIdent = "SHOW_REGION", RefreshWindow = window, Bounds = new Rectangle(8, 512, 300, 24) };
		form.Controls.AddRange(new Control[] { window, strip, check });
		strip.ImageWindow = window;
		check.DataIdent = "ShowRegion";

		window.DisplayUpdate += delegate
		{
			if (FZInterface.GetData(form, DATATYPE.UnitData, 0, "ShowRegion", 0) == 1)
			{
				int kind = 1;
				int[] figure = null;
				FZInterface.GetFigure(form, DATATYPE.UnitData, 0, 0, ref kind, ref figure);
				window.DrawFigure(figure);
			}
		};

		Application.Run(form);
		return 0;
	}
}

/*
 * Each property reads one PNG embedded under the name "FZ_CustomControl.Resources.<name>.png" and
 * returns it as a Bitmap. Nothing is cached: every get opens the stream again and builds a new
 * Bitmap, so callers own each image they receive.
 */
using System.Drawing;

namespace FZ_CustomControl.Properties
{
	/// <summary>
	/// The toolstrip's images, read from the PNG files embedded as FZ_CustomControl.Resources.*.png.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap Load(string name)
		{
			// The resource name is an exact, case-sensitive match, so a renamed or unembedded PNG
			// makes GetManifestResourceStream return null and this Bitmap construction fail.
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("FZ_CustomControl.Resources." + name + ".png"));
		}

		/// <summary>
		/// Each name passed to Load must match an embedded PNG's base file name.
		/// </summary>
		internal static Bitmap DefaultCursor { get { return Load("DefaultCursor"); } }
		internal static Bitmap DefaultCursorDisabled { get { return Load("DefaultCursorDisabled"); } }
		internal static Bitmap HandCursor { get { return Load("HandCursor"); } }
		internal static Bitmap HandCursorDisabled { get { return Load("HandCursorDisabled"); } }
		internal static Bitmap ThumbnailOn { get { return Load("ThumbnailOn"); } }
		internal static Bitmap ThumbnailOff { get { return Load("ThumbnailOff"); } }
		internal static Bitmap MoveUp_32 { get { return Load("MoveUp_32"); } }
		internal static Bitmap MoveDown_32 { get { return Load("MoveDown_32"); } }
		internal static Bitmap MoveLeft_32 { get { return Load("MoveLeft_32"); } }
		internal static Bitmap MoveRight_32 { get { return Load("MoveRight_32"); } }
		internal static Bitmap ZoomFit_32 { get { return Load("ZoomFit_32"); } }
		internal static Bitmap ZoomIn_32 { get { return Load("ZoomIn_32"); } }
		internal static Bitmap ZoomOut_32 { get { return Load("ZoomOut_32"); } }
		internal static Bitmap Move_32 { get { return Load("Move_32"); } }
	}
}

// Stand-in for the host program's image view and its image memory (the host program cannot be
// had). Only the members the library calls, plus SetUnitImage through which a program puts a
// unit's image in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FZ_FormBase
{
	/// <summary>
	/// Shows the image of unit unitNo at origin, zoomed by the magnification in use.
	/// </summary>
	public class ImageWindowS : UserControl
	{
		private static readonly Dictionary<int, Image> unitImages = new Dictionary<int, Image>();

		private int m_unitNo = -1;
		private double m_magnification = -1;
		private Point m_origin = Point.Empty;
		private int updateCount;

		/// <summary>
		/// While set, Redraw draws nothing.
		/// </summary>
		protected bool redrawDisabled;

		public static void SetUnitImage(int unitNo, Image image)
		{
			unitImages[unitNo] = image;
		}

		public int unitNo
		{
			get { return m_unitNo; }
			set { m_unitNo = value; Repaint(); }
		}

		public int subNo { get; set; }

		public bool throughDisp { get; set; }

		/// <summary>
		/// The zoom; -1, or any value up to 0, fits the image to the control.
		/// </summary>
		public double magnification
		{
			get { return m_magnification; }
			set { m_magnification = value; Repaint(); }
		}

		/// <summary>
		/// The control point at which the image's top-left corner is drawn.
		/// </summary>
		public Point origin
		{
			get { return m_origin; }
			set { m_origin = value; Repaint(); }
		}

		/// <summary>
		/// The zoom in use: the fit factor of the image to the control, else magnification.
		/// </summary>
		public double GetMagnification()
		{
			if (m_magnification > 0)
			{
				return m_magnification;
			}
			Image image = UnitImage();
			if (image == null)
			{
				return 1;
			}
			return Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height);
		}

		/// <summary>
		/// No repaint from the property setters until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			updateCount--;
			Repaint();
		}

		/// <summary>
		/// Draws the unit's image at origin and zoom, black elsewhere.
		/// </summary>
		public void Redraw()
		{
			if (redrawDisabled)
			{
				return;
			}
			Image image = UnitImage();
			using (Graphics g = CreateGraphics())
			{
				g.Clear(Color.Black);
				if (image != null)
				{
					double zoom = GetMagnification();
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					g.DrawImage(image, m_origin.X, m_origin.Y, (float)(image.Width * zoom), (float)(image.Height * zoom));
				}
			}
		}

		private Image UnitImage()
		{
			Image image;
			unitImages.TryGetValue(m_unitNo, out image);
			return image;
		}

		private void Repaint()
		{
			if (updateCount == 0)
			{
				Invalidate();
			}
		}
	}
}

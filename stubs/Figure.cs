// Stand-in for the host program's figure type (the host program cannot be had). Only the members
// the library calls.
using System;
using System.Drawing;

namespace FZ_FormBase
{
	/// <summary>
	/// Numbered in the order of the figure tables that the host stores.
	/// </summary>
	public enum FIG_TYPE
	{
		CROSS = 1,
		BOX,
		LINE,
		LINEW,
		ELLIPSE,
		CIRCLE,
		CIRCLEW,
		ARC,
		ARCW,
		POLYGON,
		TEXT,
	}

	public enum DRAW_MODE
	{
		NORMAL = 0,
		NOT,
	}

	/// <summary>
	/// One figure in image coordinates; type says which of the shapes holds it.
	/// </summary>
	public class Figure
	{
		public class PointShape
		{
			public int x, y;
		}

		public class BoxShape
		{
			public int x1, y1, x2, y2;
		}

		public class LineShape
		{
			public int x1, y1, x2, y2, w;
			public bool arrow;
		}

		public class EllipseShape
		{
			public int cx, cy, rx, ry;
		}

		public class CircleShape
		{
			public int cx, cy, r, w;
		}

		public class ArcShape
		{
			public int cx, cy, r, w, start_th, end_th;
		}

		public class PolygonShape
		{
			public const int MaxPoints = 256;
			public int PCount;
			public int[] x = new int[MaxPoints];
			public int[] y = new int[MaxPoints];
			public int selectedPoint = -1;
		}

		public FIG_TYPE type;
		public DRAW_MODE mode;
		public Color Color = Color.Green;
		public double Width = 1;

		public PointShape Cross = new PointShape();
		public BoxShape Box = new BoxShape();
		public LineShape Line = new LineShape();
		public LineShape LineW = new LineShape();
		public EllipseShape Ellipse = new EllipseShape();
		public CircleShape Circle = new CircleShape();
		public CircleShape CircleW = new CircleShape();
		public ArcShape Arc = new ArcShape();
		public ArcShape ArcW = new ArcShape();
		public PolygonShape Polygon = new PolygonShape();

		private Point arcMidHandle;

		/// <summary>
		/// Recomputes ARCW's mid handle: on radius r, halfway from start_th to end_th clockwise.
		/// </summary>
		public void RefreshArcMidHandle()
		{
			int start = ((ArcW.start_th % 360) + 360) % 360;
			int end = ((ArcW.end_th % 360) + 360) % 360;
			if (start > end)
			{
				start -= 360;
			}
			arcMidHandle = OnCircle(ArcW.cx, ArcW.cy, ArcW.r, (start + end) / 2.0);
		}

		public int HandleCount()
		{
			return Handles().Length;
		}

		public Point HandlePoint(int i)
		{
			return Handles()[i];
		}

		/// <summary>
		/// The edit handles in image coordinates. ARCW: 0 centre, 1-4 the corners of the band (inner
		/// and outer at start_th, then at end_th), 5 and 6 on radius r at start_th and end_th, 7 the
		/// mid handle.
		/// </summary>
		private Point[] Handles()
		{
			switch (type)
			{
				case FIG_TYPE.CROSS:
					return new[] { new Point(Cross.x, Cross.y) };
				case FIG_TYPE.BOX:
					return new[] { new Point(Box.x1, Box.y1), new Point(Box.x2, Box.y1), new Point(Box.x2, Box.y2), new Point(Box.x1, Box.y2) };
				case FIG_TYPE.LINE:
					return new[] { new Point(Line.x1, Line.y1), new Point(Line.x2, Line.y2) };
				case FIG_TYPE.LINEW:
					return new[] { new Point(LineW.x1, LineW.y1), new Point(LineW.x2, LineW.y2) };
				case FIG_TYPE.ELLIPSE:
					return new[] { new Point(Ellipse.cx, Ellipse.cy), new Point(Ellipse.cx + Ellipse.rx, Ellipse.cy), new Point(Ellipse.cx, Ellipse.cy + Ellipse.ry) };
				case FIG_TYPE.CIRCLE:
					return new[] { new Point(Circle.cx, Circle.cy), new Point(Circle.cx + Circle.r, Circle.cy) };
				case FIG_TYPE.CIRCLEW:
					return new[] { new Point(CircleW.cx, CircleW.cy), new Point(CircleW.cx + CircleW.r, CircleW.cy), new Point(CircleW.cx + CircleW.r + CircleW.w, CircleW.cy) };
				case FIG_TYPE.ARC:
					return new[] { new Point(Arc.cx, Arc.cy), OnCircle(Arc.cx, Arc.cy, Arc.r, Arc.start_th), OnCircle(Arc.cx, Arc.cy, Arc.r, Arc.end_th) };
				case FIG_TYPE.ARCW:
					return new[] {
						new Point(ArcW.cx, ArcW.cy),
						OnCircle(ArcW.cx, ArcW.cy, ArcW.r - ArcW.w, ArcW.start_th), OnCircle(ArcW.cx, ArcW.cy, ArcW.r + ArcW.w, ArcW.start_th),
						OnCircle(ArcW.cx, ArcW.cy, ArcW.r - ArcW.w, ArcW.end_th), OnCircle(ArcW.cx, ArcW.cy, ArcW.r + ArcW.w, ArcW.end_th),
						OnCircle(ArcW.cx, ArcW.cy, ArcW.r, ArcW.start_th), OnCircle(ArcW.cx, ArcW.cy, ArcW.r, ArcW.end_th),
						arcMidHandle };
				case FIG_TYPE.POLYGON:
					var points = new Point[Polygon.PCount];
					for (int i = 0; i < Polygon.PCount; i++)
					{
						points[i] = new Point(Polygon.x[i], Polygon.y[i]);
					}
					return points;
				default:
					return new Point[0];
			}
		}

		/// <summary>
		/// The point at radius r and angle th (degrees, clockwise as the Y axis points down).
		/// </summary>
		private static Point OnCircle(int cx, int cy, int r, double th)
		{
			return new Point((int)Math.Round(cx + r * Math.Cos(th * Math.PI / 180.0)), (int)Math.Round(cy + r * Math.Sin(th * Math.PI / 180.0)));
		}
	}
}

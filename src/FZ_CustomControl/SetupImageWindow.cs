/*
 * Shows an image through the ImageWindowS base and lets callers overlay figures on it in image
 * coordinates. Each point is turned into a control pixel by fixpos_x and fixpos_y from the current
 * magnification and origin. Painting takes two OnPaint passes: the first only requests another
 * paint, and the second calls Redraw. The second pass then exposes the paint Graphics through
 * Graphic while it raises DisplayUpdate, so DisplayUpdate handlers are where the Draw methods take
 * effect. Figures arrive as Figure objects, as a packed int table, or through helpers that fill a
 * Figure from DrawColor and DrawWidth. HandMode reroutes click and mouse events to the HandMode
 * events, and a left mouse-up moves a selection frame among sibling windows of the same type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FZ_FormBase;
using System.Reflection;

namespace FZ_CustomControl {

	public class SetupImageWindow : ImageWindowS {
		
		//変数
		private bool Constructing = true;
		/// <summary>
		/// Toggled by every OnPaint call: a call that finds it false only sets it and invalidates
		/// again, so only every second call paints.
		/// </summary>
		private bool invali;
		
		/// <summary>
		/// Set to the paint Graphics just after Redraw and reset to null once the selection frame
		/// is drawn; while it is null, the public drawing methods draw nothing.
		/// </summary>
		private Graphics graphic_obj;
		/// <summary>
		/// Colour and pen width copied into each Figure built by the DrawRectangle to DrawPolygon
		/// helpers; DrawFigure(int[]) and direct DrawFigure calls use the Figure's own values
		/// instead.
		/// </summary>
		private Color drawcolor = Color.Green;
		private int drawwidth = 2;
		
		//枠表示
		private bool frame_visible;
		private Color frame_color = Color.LightBlue;
		/// <summary>
		/// Number of nested one-pixel rectangles OnPaint draws inward from the control edge when
		/// the frame is shown; 0 draws none.
		/// </summary>
		private uint frame_width = 0x2;
		/// <summary>
		/// The class's own selection flag, unrelated to keyboard focus (the Focused property below
		/// hides Control.Focused); SetupImageWindow_MouseUp sets it, OnPaint reads it for the frame
		/// and GetFocusedWindow searches by it.
		/// </summary>
		private bool focused;

		// ReSharper disable InconsistentNaming
		public event EventHandler DisplayUpdate;
		/// <summary>
		/// These events are raised in place of the matching base events while HandMode is on; the
		/// mouse down, click, double click and up ones also fire for the middle button when
		/// HandMode is off.
		/// </summary>
		public event EventHandler HandModeClick;
		public event EventHandler HandModeDoubleClick;
		public event MouseEventHandler HandModeMouseClick;
		public event MouseEventHandler HandModeMouseDoubleClick;
		public event MouseEventHandler HandModeMouseDown;
		public event EventHandler HandModeMouseEnter;
		public event EventHandler HandModeMouseHover;
		public event EventHandler HandModeMouseLeave;
		public event MouseEventHandler HandModeMouseMove;
		public event MouseEventHandler HandModeMouseUp;
		public event EventHandler HandModeMouseCaptureChanged;
		// ReSharper restore InconsistentNaming

		//コンストラクタ
		public SetupImageWindow() {
			// Runs while Constructing is still true, so the Size set here is not forwarded to the
			// base by OnResize.
			InitializeComponent();

			// ReSharper disable once AssignNullToNotNullAttribute
			var assembly = Assembly.GetExecutingAssembly();

			// Both cursors come from resources embedded in this assembly and are kept for
			// UpdateCursor; the resource names must match the manifest names exactly.
			cursorHand = new Cursor(assembly.GetManifestResourceStream("FZ_CustomControl.Resources.hand.cur"));
			// ReSharper disable once AssignNullToNotNullAttribute
			// ReSharper disable once PossibleNullReferenceException
			cursorGrip = new Cursor(assembly.GetManifestResourceStream("FZ_CustomControl.Resources.grip.cur"));

			if (AppDomain.CurrentDomain != null && !string.IsNullOrEmpty(AppDomain.CurrentDomain.FriendlyName) && AppDomain.CurrentDomain.FriendlyName == "DefaultDomain") {
				// Visual Studio Deisgnerからの起動によるNMPの参照
				redrawDisabled = true;
			}

			// Cleared last, so OnResize and OnPaint treat the control as built only after the
			// cursors and the domain check are done.
			Constructing = false;
		}

		// プロパティ
		
		// 枠表示
		public bool FrameVisible {
			get {return frame_visible;}
			set {frame_visible = value;}
		}

		public Color FrameColor {
			get { return frame_color; }
			set { frame_color = value; }
		}

		public uint FrameWidth {
			get { return frame_width; }
			set { frame_width = value; }
		}

		public bool Focused {
			get { return focused; }
			set { focused = value; }
		}
		
		/// <summary>
		/// This and the subNo and magnification wrappers below hide the base members and discard
		/// any exception from the base setter, so a value the base rejects produces no error for
		/// the caller.
		/// </summary>
		new public int unitNo {
			get { return base.unitNo; }
			set {try {base.unitNo = value;} catch{;}}
		}
		new public int subNo {
			get { return base.subNo; }
			set {try {base.subNo = value;} catch{;}}
		}
		
		new public double magnification {
			get { return base.magnification; }
			set{try {base.magnification = value;} catch{;}}
		}
		
		/// <summary>
		/// The zoom factor that every conversion between image and control coordinates here
		/// multiplies or divides by.
		/// </summary>
		public double GetMagnification {
			get {return base.GetMagnification();}
		}
						
		public int DrawWidth {
			get { return drawwidth; }
			// Values below 1 are raised to 1, so 0 and -3 both store 1.
			set {drawwidth = Math.Max(value, 1);}
		}

		public Color DrawColor {
			get { return drawcolor; }
			set { drawcolor = value; }
		}

		public Graphics Graphic {
			get{return graphic_obj;}
		}

		public Image Image {
			get {return null;}
			set{ ;}
		}

		public Image ImageGraphic {
			get{return Image;}
			set{;}
		}
		private bool isHandMode;
		public bool HandMode {
			get { return isHandMode; }
			set { isHandMode = value; }
		}
		private bool m_ignoreHandMode;
		public bool IgnoreHandMode {
			get { return m_ignoreHandMode;	}
			set { m_ignoreHandMode = value; }
		}

		// Public関数
		public void SetZoomFit() {
			// Passes -1 through the magnification wrapper, then puts the origin at the control's
			// top-left corner and repaints at once.
			magnification = -1;
			origin = new Point(0, 0);
			Refresh();
		}

		private readonly Cursor cursorHand;
		private readonly Cursor cursorGrip;
		/// <summary>
		/// The field is stored before UpdateCursor runs, so the cursor changes immediately; a value
		/// outside the three handled states is still stored when UpdateCursor throws.
		/// </summary>
		public CursorState CurrentCursorState {
			get { return _currentCursorState; }
			set {
				_currentCursorState = value;
				UpdateCursor();
			}
		}

		private void UpdateCursor() {
			switch (_currentCursorState) {
				case CursorState.Default:
					Cursor = Cursors.Default;
					break;
				case CursorState.Hand:
					Cursor = cursorHand;
					break;
				case CursorState.Grip:
					Cursor = cursorGrip;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}


		/// <summary>
		/// Turns a control pixel back into image coordinates by removing the origin and dividing by
		/// the magnification, truncating toward zero: at magnification 3 with origin (0,0), pixel 7
		/// gives 2.33 and so 2, and pixel -1 gives 0. It leaves out the half-pixel shift that
		/// fixpos_x adds.
		/// </summary>
		public Point GetLawPoint(int x, int y) {// 座標からポイントを求める
			return new Point((int)((x - origin.X)/ GetMagnification), (int)((y - origin.Y)/GetMagnification) );
		}			

		public void ClearGraphics() {
			if ( graphic_obj != null) {
				var brush = new SolidBrush(Color.Black);
				// Covers the whole control in black on the current paint Graphics, hiding what
				// Redraw painted; outside the paint window the null check makes it do nothing.
				Graphic.FillRectangle(brush, 0, 0, Width, Height);
				brush.Dispose();
			}
		}

		public void SetZoomOriginal() {
			// posX and posY are the image point now under the control centre; after the
			// magnification becomes 1 they are turned back into the origin that keeps that point
			// centred. Example: width 400, height 300, origin (0,0), magnification 0.5 gives image
			// point (400,300); with the magnification read back as 1 the origin becomes
			// (-200,-150).
			var posX = (int)(((Width/2) - origin.X)/ GetMagnification);
			var posY = (int)(((Height/2) - origin.Y)/ GetMagnification);
			magnification = 1;                                                                                          // ズーム率設定
			posX = (int)((-posX* GetMagnification)+(Width/2));
			posY = (int)((-posY* GetMagnification)+(Height/2));
		
			origin = new Point(posX, posY);
			Refresh();
		}
	
		
		/// <summary>
		/// 図形のハンドルを描画（ 現在はPolygonだけ対応 ）
		/// </summary>
		public void DrawFigureHandle(Figure fig) {

			Graphics g;
			if ((g = Graphic) == null) {
				return;
			}

			var b1 = new SolidBrush(Color.Gray);
			var p1 = new Pen(Color.Black, 2);

			// Handle squares stay 14 control pixels wide at any zoom because the size is applied
			// after fixpos_x and fixpos_y.
			const int handleSize = 14;
			// -1 matches no handle index, so only a polygon can show a red selected handle.
			int selectedPoint = -1;
			if ( fig.type == FIG_TYPE.POLYGON ) {
				selectedPoint = fig.Polygon.selectedPoint;
			}

			for ( int i = 0; i < fig.HandleCount(); i++ ) {
				var p = fig.HandlePoint( i );
				if ( i == selectedPoint ) {
					var brushSelect = new SolidBrush( Color.Red );
					g.FillRectangle( brushSelect, fixpos_x( p.X ) - handleSize / 2, fixpos_y( p.Y ) - handleSize / 2, handleSize, handleSize );
					brushSelect.Dispose();
				} else {
					g.FillRectangle( b1, fixpos_x( p.X ) - handleSize / 2, fixpos_y( p.Y ) - handleSize / 2, handleSize, handleSize );
				}
				// The outline starts one pixel outside the filled square and is one pixel larger,
				// framing the fill with the 2-pixel black pen.
				g.DrawRectangle( p1, fixpos_x( p.X ) - handleSize / 2 - 1, fixpos_y( p.Y ) - handleSize / 2 - 1, handleSize + 1, handleSize + 1 );

				// 円弧の場合、円弧の中心線ハンドルの位置がわかるように、矢印を描画する
				if ( fig.type == FIG_TYPE.ARCW ) {
					// ARCW handles 5 and 6 get a double-headed arrow (ArrowHead 3); the pen drops
					// to width 1 for it and returns to 2 so later outlines keep their width.
					if ( i == 5 ) {
						p1.Width = 1;
						// ofs is in image units, 14 / magnification * 0.9, so after scaling the
						// arrow is about 12.6 control pixels long at any zoom (6.3 units at
						// magnification 2); starting at -ofs/2 centres it on the handle.
						double ofs = handleSize / base.GetMagnification() * 0.9;
						// DrawArrow adds a quarter turn to the angle, so this arrow runs across
						// the radius at start_th, along the arc at that end.
						DrawArrow( g, p1, p, -ofs / 2, fig.ArcW.start_th * Math.PI / 180.0, ofs, 3 );
						p1.Width = 2;
					}
					if ( i == 6 ) {
						p1.Width = 1;
						double ofs = handleSize / base.GetMagnification() * 0.9;
						// Adding 180 degrees makes this arrow point the opposite way to the start
						// handle's arrow.
						DrawArrow( g, p1, p, -ofs / 2, ( fig.ArcW.end_th + 180 ) * Math.PI / 180.0, ofs, 3 );
						p1.Width = 2;
					}
				}
			}

			b1.Dispose();
			p1.Dispose();
		}


		/// <summary>
		/// DB画像にカーソルを描画する
		/// </summary>
		public void DrawCursor( double positionX, double positionY ) {
			Graphics g;
			if ( ( g = Graphic ) == null ) { return; }
			// The 3-pixel white cross is drawn first and the 1-pixel green one on top, leaving a
			// white border around the green lines; the arms reach 10 image units each way, so the
			// cross grows with the magnification.
			using ( var p = new Pen( Color.White ) ) {
				p.Width = 3;
				g.DrawLine( p, fixpos_x( positionX ), fixpos_y( positionY - 10 ), fixpos_x( positionX ), fixpos_y( positionY + 10 ) );
				g.DrawLine( p, fixpos_x( positionX - 10 ), fixpos_y( positionY ), fixpos_x( positionX + 10 ), fixpos_y( positionY ) );
				p.Color = Color.Green;
				p.Width = 1;
				g.DrawLine( p, fixpos_x( positionX ), fixpos_y( positionY - 10 ), fixpos_x( positionX ), fixpos_y( positionY + 10 ) );
				g.DrawLine( p, fixpos_x( positionX - 10 ), fixpos_y( positionY ), fixpos_x( positionX + 10 ), fixpos_y( positionY ) );
			}
		}

		
		///<summary>数値テーブルから図形を描く</summary>
		///<param name="FigData">図形のデータ構造</param>
		public void DrawFigure(int[] FigData) {
			// Word 0 holds the figure count in its high 16 bits and the table size in bytes in its
			// low 16 bits; each figure then starts with a word holding the type in its low 16 bits
			// and the draw mode in its high 16 bits, followed by that type's fields in the order
			// read below.
			int	pos = 0, idata, nfig, size;
			Figure fig;
		
			// A table shorter than two words is ignored, and so is one whose byte size is not four
			// times the array length. Example: one CROSS needs the header, a type word, x and y,
			// which is 4 words and 16 bytes, so the header is 1*65536 + 16 = 65552.
			if (FigData.Length < 2) return;
			idata = FigData[pos++];
			// With the size held in 16 bits, a table longer than 16383 words can never pass the
			// length check.
			size = (idata  & 0xffff) ;
			nfig = ((idata/65536) & 0xffff);
			if ((FigData.Length * 4) != size) {
				return;
			}
			// The count and the per-type field counts must agree with the array, since reading
			// past its end throws IndexOutOfRangeException; a type not listed below consumes only
			// its type word.
			for (int i = 0; i < nfig; i++) {
				fig = new Figure();
				idata = FigData[pos++];
				fig.type = (FIG_TYPE) (idata & 0xffff);
				fig.mode = (DRAW_MODE)((idata/65536) & 0xffff);
				switch (fig.type) {
				case FIG_TYPE.CROSS:
					fig.Cross.x = FigData[pos++];
					fig.Cross.y = FigData[pos++];
					break;

				case FIG_TYPE.BOX:
					fig.Box.x1 = FigData[pos++];
					fig.Box.y1 = FigData[pos++];
					fig.Box.x2 = FigData[pos++];
					fig.Box.y2 = FigData[pos++];
					break;
				
				case FIG_TYPE.LINE:
					fig.Line.x1 = FigData[pos++];
					fig.Line.y1 = FigData[pos++];
					fig.Line.x2 = FigData[pos++];
					fig.Line.y2 = FigData[pos++];
					fig.Line.arrow = false;
					break;
				
				case FIG_TYPE.LINEW:
					fig.LineW.x1 = FigData[pos++];
					fig.LineW.y1 = FigData[pos++];
					fig.LineW.x2 = FigData[pos++];
					fig.LineW.y2 = FigData[pos++];
					fig.LineW.w  = FigData[pos++];
					fig.LineW.arrow = false;
					break;
				
				case FIG_TYPE.ELLIPSE:
					fig.Ellipse.cx = FigData[pos++];
					fig.Ellipse.cy = FigData[pos++];
					fig.Ellipse.rx = FigData[pos++];
					fig.Ellipse.ry = FigData[pos++];
					break;
			
				case FIG_TYPE.CIRCLE:
					fig.Circle.cx = FigData[pos++];
					fig.Circle.cy = FigData[pos++];
					fig.Circle.r  = FigData[pos++];
					break;
			
				case FIG_TYPE.CIRCLEW:
					fig.CircleW.cx = FigData[pos++];
					fig.CircleW.cy = FigData[pos++];
					fig.CircleW.r  = FigData[pos++];
					fig.CircleW.w  = FigData[pos++];
					break;
			
				case FIG_TYPE.ARC:
					fig.Arc.cx       = FigData[pos++];
					fig.Arc.cy       = FigData[pos++];
					fig.Arc.r        = FigData[pos++];
					fig.Arc.start_th = FigData[pos++];		// 角度は度単位
					fig.Arc.end_th   = FigData[pos++];		// 度は時計回りの増加になっている
					break;
			
				case FIG_TYPE.ARCW:
					fig.ArcW.cx       = FigData[pos++];
					fig.ArcW.cy       = FigData[pos++];
					fig.ArcW.r        = FigData[pos++];
					fig.ArcW.start_th = FigData[pos++];
					fig.ArcW.end_th   = FigData[pos++];
					fig.ArcW.w		  = FigData[pos++];
					fig.RefreshArcMidHandle();
					break;

				case FIG_TYPE.POLYGON:
					// PCount comes first, then PCount interleaved x, y pairs.
					fig.Polygon.PCount = FigData[pos++];
					for (int j = 0; j < fig.Polygon.PCount; j++) {
						fig.Polygon.x[j] = FigData[pos++];
						fig.Polygon.y[j] = FigData[pos++];
					}
					break;
				}
				// Type 0 is decoded but not drawn; any other type goes to DrawFigure(Figure),
				// which draws nothing for types its switch does not handle.
				if (fig.type != 0) DrawFigure(fig); //描く
			}
		}
		/// <summary>
		/// Overload that puts a head only at the far end (ArrowHead 1).
		/// </summary>
		private void DrawArrow(Graphics g, Pen pen, Point StartPos, double offset, double angle, double length) {
			DrawArrow(g, pen, StartPos, offset, angle, length, 1);
		}
		/// <summary>
		/// Draws a shaft from StartPos + offset to StartPos + offset + length along the direction
		/// angle + 90 degrees, in image units converted by fixpos_x and fixpos_y. ArrowHead is a
		/// bit mask: bit 1 adds two barbs of length/3 at the far end, bit 2 adds them at the start,
		/// and each set bit draws the shaft again.
		/// </summary>
		private void DrawArrow(Graphics g, Pen pen, Point StartPos, double offset, double angle, double length, int ArrowHead) {
			double X, Y;
			double X1, Y1, X2, Y2;
			var cosTh = Math.Cos(angle + Math.PI / 2.0);
			var sinTh = Math.Sin(angle + Math.PI / 2.0);

			X = StartPos.X + cosTh * offset;
			Y = StartPos.Y + sinTh * offset;
			X2 = StartPos.X + cosTh * (length+offset);
			Y2 = StartPos.Y + sinTh * (length+offset);
                    
			if ((ArrowHead & 1) != 0) {
				g.DrawLine(pen, fixpos_x(X), fixpos_y(Y), fixpos_x(X2), fixpos_y(Y2));
				cosTh = Math.Cos(angle - (Math.PI * 3.0 / 5.0));
				sinTh = Math.Sin(angle - (Math.PI * 3.0 / 5.0));
				X1 = X2 + cosTh * (length / 3);
				Y1 = Y2 + sinTh * (length / 3);
				g.DrawLine(pen, fixpos_x(X1), fixpos_y(Y1), fixpos_x(X2), fixpos_y(Y2));
				cosTh = Math.Cos(angle - (Math.PI * 4.0 / 5.0));
				sinTh = Math.Sin(angle - (Math.PI * 4.0 / 5.0));
				X1 = X2 + cosTh * (length / 3);
				Y1 = Y2 + sinTh * (length / 3);
				g.DrawLine(pen, fixpos_x(X1), fixpos_y(Y1), fixpos_x(X2), fixpos_y(Y2));
			}

			if ((ArrowHead & 2) != 0) {
				g.DrawLine(pen, fixpos_x(X), fixpos_y(Y), fixpos_x(X2), fixpos_y(Y2));
					
				cosTh = Math.Cos(angle + (Math.PI * 3.0 / 5.0));
				sinTh = Math.Sin(angle + (Math.PI * 3.0 / 5.0));
				X1 = X + cosTh * (length / 3);
				Y1 = Y + sinTh * (length / 3);
				g.DrawLine(pen, fixpos_x(X1), fixpos_y(Y1), fixpos_x(X), fixpos_y(Y));
				cosTh = Math.Cos(angle + (Math.PI * 4.0 / 5.0));
				sinTh = Math.Sin(angle + (Math.PI * 4.0 / 5.0));
				X1 = X + cosTh * (length / 3);
				Y1 = Y + sinTh * (length / 3);
				g.DrawLine(pen, fixpos_x(X1), fixpos_y(Y1), fixpos_x(X), fixpos_y(Y));
			}
		}	
		/// <summary>
		/// Image points go through fixpos_x and fixpos_y and sizes are multiplied by the
		/// magnification. Centre crosses are offset in control pixels after conversion, so they
		/// keep a 20-pixel span at every zoom.
		/// </summary>
		public void DrawFigure(Figure fig) {
			if (Graphic == null) return;

			var p = new Pen(fig.Color);
			p.Width = (float)fig.Width;//1
			double zoomRate = GetMagnification;
			const int ARROW_LENGTH = 50;

			int	r0;
			int	r1;
			double th;

			// Mode NOT replaces the figure colour with dashed red but keeps its width.
			if (fig.mode == DRAW_MODE.NOT) {
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				p.Color = Color.Red;
			}

			switch(fig.type) {
			case FIG_TYPE.CROSS:					// ×形な図形の描画
				// CROSS swaps the pen, so the figure colour, width and NOT mode do not apply:
				// three parallel white lines per arm form a 3-pixel white bar spanning 10 pixels
				// each way, and a 1-pixel green cross spanning 9 pixels goes on top.
				p.Dispose();
				p = new Pen(Color.White);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) - 10, fixpos_y(fig.Cross.y) - 1, fixpos_x(fig.Cross.x) + 10, fixpos_y(fig.Cross.y) - 1);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) - 10, fixpos_y(fig.Cross.y), fixpos_x(fig.Cross.x) + 10, fixpos_y(fig.Cross.y));
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) - 10, fixpos_y(fig.Cross.y) + 1, fixpos_x(fig.Cross.x) + 10, fixpos_y(fig.Cross.y) + 1);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) - 1, fixpos_y(fig.Cross.y) - 10, fixpos_x(fig.Cross.x) - 1, fixpos_y(fig.Cross.y) + 10);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x), fixpos_y(fig.Cross.y) - 10, fixpos_x(fig.Cross.x), fixpos_y(fig.Cross.y) + 10);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) + 1, fixpos_y(fig.Cross.y) - 10, fixpos_x(fig.Cross.x) + 1, fixpos_y(fig.Cross.y) + 10);
				p.Dispose();
				p = new Pen(Color.Green);
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x) - 9, fixpos_y(fig.Cross.y), fixpos_x(fig.Cross.x) + 9, fixpos_y(fig.Cross.y));
				Graphic.DrawLine(p, fixpos_x(fig.Cross.x), fixpos_y(fig.Cross.y) - 9, fixpos_x(fig.Cross.x), fixpos_y(fig.Cross.y) + 9);
				break;
			case FIG_TYPE.BOX:					// 矩形の描画
				// The corner is the smaller coordinate of each pair, and the sides are the
				// absolute differences times the magnification, so the corners may come in any
				// order.
				Graphic.DrawRectangle(p, fixpos_x(Math.Min(fig.Box.x1, fig.Box.x2)), fixpos_y(Math.Min(fig.Box.y1, fig.Box.y2)), (int)(Math.Abs(fig.Box.x2 - fig.Box.x1) * zoomRate), (int)(Math.Abs(fig.Box.y2 - fig.Box.y1) * zoomRate));
				break;
		
			case FIG_TYPE.LINE:					// 線分の描画
				Graphic.DrawLine(p, fixpos_x(fig.Line.x1), fixpos_y(fig.Line.y1), fixpos_x(fig.Line.x2), fixpos_y(fig.Line.y2));
				if (fig.Line.arrow) {
					// The arrow starts 10 units past the far end of the line, along its direction.
					var lineLength = (int)Math.Sqrt(Math.Pow(fig.Line.y2 - fig.Line.y1 , 2)  + Math.Pow(fig.Line.x2 - fig.Line.x1, 2) );
					// Subtracting 90 degrees cancels the quarter turn in DrawArrow, so the shaft
					// follows the line: (0,0) to (100,0) gives length 100 and a shaft from x=110
					// to x=160 in image units.
					th = Math.Atan2(fig.Line.y2 - fig.Line.y1, fig.Line.x2 - fig.Line.x1) - (Math.PI / 2.0);
					DrawArrow(Graphic, p, new Point(fig.Line.x1, fig.Line.y1), lineLength+10, th, ARROW_LENGTH);
				}
				break;
			
			case FIG_TYPE.LINEW:					// 幅付きの線分の描画
			
				int xo;                                    				//	幅のベクトル、xとy
				int yo;
				int xx;                                    				//	上下線の始点、終点
				int yy;

				// th is the line direction turned by -90 degrees, so (xo, yo) is a vector of
				// length w perpendicular to the line, truncated to whole units. Example: (0,0) to
				// (100,0) with w=5 gives xo=0 and yo=-5, so the side lines run at y=5 and y=-5.
				th = Math.Atan2(fig.LineW.y2 - fig.LineW.y1, fig.LineW.x2 - fig.LineW.x1) - (Math.PI /2.0);
			    var cosTh = Math.Cos(th);
			    var sinTh = Math.Sin(th);
				xo = (int)(fig.LineW.w * cosTh);		//	x.y軸方向の幅ベクトルを求める
				yo = (int)(fig.LineW.w * sinTh);

				Graphic.DrawLine(p, fixpos_x(fig.LineW.x1), fixpos_y(fig.LineW.y1), fixpos_x(fig.LineW.x2), fixpos_y(fig.LineW.y2));

				xx = (fig.LineW.x1 - xo);				//	上の線を描く
				yy = (fig.LineW.y1 - yo);
				Graphic.DrawLine(p, fixpos_x(xx), fixpos_y(yy), fixpos_x(fig.LineW.x2 - xo), fixpos_y(fig.LineW.y2 - yo));

				xx = fig.LineW.x1 + xo;					//	下の線を描く
				yy = fig.LineW.y1 + yo;
				Graphic.DrawLine(p, fixpos_x(xx), fixpos_y(yy), fixpos_x(fig.LineW.x2 + xo), fixpos_y(fig.LineW.y2 + yo));

				//両端の線を描く
				Graphic.DrawLine(p, fixpos_x(fig.LineW.x1 - xo), fixpos_y(fig.LineW.y1 - yo), fixpos_x(fig.LineW.x1 + xo), fixpos_y(fig.LineW.y1 + yo));
				Graphic.DrawLine(p, fixpos_x(fig.LineW.x2 - xo), fixpos_y(fig.LineW.y2 - yo), fixpos_x(fig.LineW.x2 + xo), fixpos_y(fig.LineW.y2 + yo));
				if (fig.LineW.arrow) {	
					// The arrow sits where it does for LINE, starting 10 units past the far end of
					// the centre line.
					double lineLength = (int)Math.Sqrt(Math.Pow(fig.LineW.y2-fig.LineW.y1, 2)  + Math.Pow(fig.LineW.x2 - fig.LineW.x1, 2) );				
					th = Math.Atan2(fig.LineW.y2 - fig.LineW.y1, fig.LineW.x2 - fig.LineW.x1) - (Math.PI / 2.0);
					DrawArrow(Graphic, p, new Point(fig.LineW.x1, fig.LineW.y1), lineLength + 10, th, ARROW_LENGTH);
				}
				break;
			
			case FIG_TYPE.CIRCLE:					// 円の描画
				// The bounding box starts at the converted (cx - r, cy - r) and each side is 2r
				// times the magnification.
				Graphic.DrawEllipse(p, fixpos_x(fig.Circle.cx - fig.Circle.r), fixpos_y(fig.Circle.cy - fig.Circle.r),
					(int)(fig.Circle.r * 2 * zoomRate), (int)(fig.Circle.r * 2 * zoomRate));
				Graphic.DrawLine(p, fixpos_x(fig.Circle.cx) - 10, fixpos_y(fig.Circle.cy), fixpos_x(fig.Circle.cx) + 10, fixpos_y(fig.Circle.cy));
				Graphic.DrawLine(p, fixpos_x(fig.Circle.cx), fixpos_y(fig.Circle.cy) - 10, fixpos_x(fig.Circle.cx), fixpos_y(fig.Circle.cy) + 10);
				break;

			case FIG_TYPE.ELLIPSE:					// 楕円の描画
				Graphic.DrawEllipse(p, fixpos_x(fig.Ellipse.cx - fig.Ellipse.rx), fixpos_y(fig.Ellipse.cy - fig.Ellipse.ry),
					(int)(fig.Ellipse.rx * 2 * zoomRate), (int)(fig.Ellipse.ry * 2 * zoomRate));
				Graphic.DrawLine(p, fixpos_x(fig.Ellipse.cx) - 10, fixpos_y(fig.Ellipse.cy), fixpos_x(fig.Ellipse.cx) + 10, fixpos_y(fig.Ellipse.cy));
				Graphic.DrawLine(p, fixpos_x(fig.Ellipse.cx), fixpos_y(fig.Ellipse.cy) - 10, fixpos_x(fig.Ellipse.cx), fixpos_y(fig.Ellipse.cy) + 10);
				break;

			case FIG_TYPE.CIRCLEW:					//	幅付きの円の描画
				// An outer ring of radius r + w and an inner ring of radius r - w, each boxed the
				// same way as CIRCLE.
				Graphic.DrawEllipse(p, fixpos_x(fig.CircleW.cx - fig.CircleW.r - fig.CircleW.w), fixpos_y(fig.CircleW.cy - fig.CircleW.r - fig.CircleW.w),
					(int)((fig.CircleW.r * 2 + fig.CircleW.w * 2) * zoomRate), (int)((fig.CircleW.r * 2 + fig.CircleW.w * 2) * zoomRate));
				Graphic.DrawEllipse(p, fixpos_x(fig.CircleW.cx - fig.CircleW.r + fig.CircleW.w), fixpos_y(fig.CircleW.cy - fig.CircleW.r + fig.CircleW.w),
					(int)((fig.CircleW.r * 2 - fig.CircleW.w * 2) * zoomRate), (int)((fig.CircleW.r * 2 - fig.CircleW.w * 2) * zoomRate));
				Graphic.DrawLine(p, fixpos_x(fig.CircleW.cx) - 10, fixpos_y(fig.CircleW.cy), fixpos_x(fig.CircleW.cx) + 10, fixpos_y(fig.CircleW.cy));
				Graphic.DrawLine(p, fixpos_x(fig.CircleW.cx), fixpos_y(fig.CircleW.cy) - 10, fixpos_x(fig.CircleW.cx), fixpos_y(fig.CircleW.cy) + 10);
				break;

			case FIG_TYPE.POLYGON:					// 多角形の描画
				// Joins each vertex to the one before it, then the last back to the first; PCount
				// must be at least 1, and a single vertex gives a zero-length line.
				for (int i = 1; i < fig.Polygon.PCount; i++) {
					Graphic.DrawLine(p, fixpos_x(fig.Polygon.x[i]),     fixpos_y(fig.Polygon.y[i]),
										fixpos_x(fig.Polygon.x[i - 1]), fixpos_y(fig.Polygon.y[i - 1]));
				}
				Graphic.DrawLine(p, fixpos_x(fig.Polygon.x[0]),                 fixpos_y(fig.Polygon.y[0]),
									fixpos_x(fig.Polygon.x[fig.Polygon.PCount-1]), fixpos_y(fig.Polygon.y[fig.Polygon.PCount-1]));
				break;
			
			case FIG_TYPE.ARC:					// 円弧の描画
				// Centre and radius are converted here, so _DrawArc works only in control pixels;
				// the angles stay in whole degrees.
				_DrawArc(Graphic, p, fixpos_x(fig.Arc.cx), fixpos_y(fig.Arc.cy), (int)(fig.Arc.r * zoomRate),
					fig.Arc.start_th, fig.Arc.end_th);
				Graphic.DrawLine(p, fixpos_x(fig.Arc.cx) - 10, fixpos_y(fig.Arc.cy), fixpos_x(fig.Arc.cx) + 10, fixpos_y(fig.Arc.cy));
				Graphic.DrawLine(p, fixpos_x(fig.Arc.cx), fixpos_y(fig.Arc.cy) - 10, fixpos_x(fig.Arc.cx), fixpos_y(fig.Arc.cy) + 10);
				break;
			
			case FIG_TYPE.ARCW:					// 幅付きの円弧の描画
				// r0 and r1 are the inner and outer radii in control pixels; the two straight
				// segments below close each end of the band along the start and end angles.
				r0 = (int)((fig.ArcW.r - fig.ArcW.w) * zoomRate );
				r1 = (int)((fig.ArcW.r + fig.ArcW.w) * zoomRate );
				_DrawArc(Graphic, p, fixpos_x(fig.ArcW.cx), fixpos_y(fig.ArcW.cy), r0, fig.ArcW.start_th, fig.ArcW.end_th);
				_DrawArc(Graphic, p, fixpos_x(fig.ArcW.cx), fixpos_y(fig.ArcW.cy), r1, fig.ArcW.start_th, fig.ArcW.end_th);
				var x0 = (int)(fixpos_x(fig.ArcW.cx) + r0 * Math.Cos(fig.ArcW.start_th * Math.PI / 180.0) );
				var y0 = (int)(fixpos_y(fig.ArcW.cy) + r0 * Math.Sin(fig.ArcW.start_th * Math.PI / 180.0) );
				var x1 = (int)(fixpos_x(fig.ArcW.cx) + r1 * Math.Cos(fig.ArcW.start_th * Math.PI / 180.0) );
				var y1 = (int)(fixpos_y(fig.ArcW.cy) + r1 * Math.Sin(fig.ArcW.start_th * Math.PI / 180.0) );
				var x2 = (int)(fixpos_x(fig.ArcW.cx) + r0 * Math.Cos(fig.ArcW.end_th * Math.PI / 180.0) );
				var y2 = (int)(fixpos_y(fig.ArcW.cy) + r0 * Math.Sin(fig.ArcW.end_th * Math.PI / 180.0) );
				var x3 = (int)(fixpos_x(fig.ArcW.cx) + r1 * Math.Cos(fig.ArcW.end_th * Math.PI / 180.0)   );
				var y3 = (int)(fixpos_y(fig.ArcW.cy) + r1 * Math.Sin(fig.ArcW.end_th * Math.PI / 180.0)   );
				Graphic.DrawLine(p, x0, y0, x1, y1);
				Graphic.DrawLine(p, x2, y2, x3, y3);
				Graphic.DrawLine(p, fixpos_x(fig.ArcW.cx) - 10, fixpos_y(fig.ArcW.cy), fixpos_x(fig.ArcW.cx) + 10, fixpos_y(fig.ArcW.cy));
				Graphic.DrawLine(p, fixpos_x(fig.ArcW.cx), fixpos_y(fig.ArcW.cy) - 10, fixpos_x(fig.ArcW.cx), fixpos_y(fig.ArcW.cy) + 10);
				break;
			
			case FIG_TYPE.TEXT:					// テキストの描画
				break;
			}
			p.Dispose();
		}
		
//図形を重ね描きする
		public void DrawRectangle(double x1, double y1, double x2, double y2) {//矩形の描画
			// Each helper builds a Figure from the current DrawColor and DrawWidth and passes it
			// to DrawFigure; the double arguments are cast to int, truncating toward zero (3.9
			// gives 3, -3.9 gives -3). No mode is set here.
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.BOX;
			// The corners are sorted so that x1, y1 is the smaller pair.
			f.Box.x1 = (int)Math.Min(x1, x2);
			f.Box.y1 = (int)Math.Min(y1, y2);
			f.Box.x2 = (int)Math.Max(x1, x2);
			f.Box.y2 = (int)Math.Max(y1, y2);
			DrawFigure(f);
		}
	
		public void DrawLine(double x1, double y1, double x2, double y2) {//線分の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.LINE;
			f.Line.arrow = false;
			f.Line.x1 = (int)x1;
			f.Line.y1 = (int)y1;
			f.Line.x2 = (int)x2;
			f.Line.y2 = (int)y2;
			DrawFigure(f);
		}
		public void DrawLineW(double x1, double y1, double x2, double y2, double w) {//幅付きの線分の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.LINEW;
			f.LineW.x1 = (int)x1;
			f.LineW.y1 = (int)y1;
			f.LineW.x2 = (int)x2;
			f.LineW.y2 = (int)y2;
			f.LineW.w = (int)w;
			DrawFigure(f);
		}
		public void DrawCircle(double cx, double cy, double r) {//円の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.CIRCLE;
			f.Circle.cx = (int)cx;
			f.Circle.cy = (int)cy;
			f.Circle.r = (int)r;
			DrawFigure(f);
		}
		public void DrawCircleW(double cx, double cy, double r, double w) {//幅付きの円の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.CIRCLEW;
			f.CircleW.cx = (int)cx;
			f.CircleW.cy = (int)cy;
			f.CircleW.r = (int)r;
			f.CircleW.w = (int)w;
			DrawFigure(f);
		}
		public void DrawArc(double cx, double cy, double r, double start_th, double end_th) {//円弧の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.ARC;
			f.Arc.cx =  (int)cx;
			f.Arc.cy =  (int)cy;
			f.Arc.r = (int)r;
			f.Arc.start_th = (int)start_th;
			f.Arc.end_th = (int)end_th;
			DrawFigure(f);
		}
		public void DrawArcW(double cx, double cy, double r, double w, double start_th, double end_th) {//幅付きの円弧の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.ARCW;
			f.ArcW.cx = (int)cx;
			f.ArcW.cy = (int)cy;
			f.ArcW.r = (int)r;
			f.ArcW.w = (int)w;
			f.ArcW.start_th = (int)start_th;
			f.ArcW.end_th = (int)end_th;
			DrawFigure(f);
		}
		public void DrawPolygon(int pCount, double[] x, double[] y) {//多角形の描画
			var f = new Figure();
			f.Color = drawcolor;
			f.Width = drawwidth;
			f.type = FIG_TYPE.POLYGON;
			f.Polygon.PCount = pCount;
			// x and y must each hold at least pCount values; only the first pCount are copied.
			for (int i = 0; i < pCount; i++) {
				f.Polygon.x[i] = (int)x[i];
				f.Polygon.y[i] = (int)y[i];
			}
			DrawFigure(f);
		}
		
		// ダミーのプロパティ
		public bool TransparentBackground {
			get {return true;}
			set{;}
		}
		public int ZoomPosX {
			get {return 0;}
			set{;}
		}
		public int ZoomPosY {
			get {return 0;}
			set{;}
		}
		public double ZoomRate {
			get {return 100;}
			set{;}
		}

		/// <summary>
		/// Returns the first sibling whose runtime type name equals this control's and whose
		/// Focused flag is set, or null if there is none. Subclasses have other type names and are
		/// skipped, and Parent must be set.
		/// </summary>
		public SetupImageWindow GetFocusedWindow() {
			foreach (Control ctrl in Parent.Controls) {
				if (ctrl.GetType().ToString() == GetType().ToString() && ((SetupImageWindow) ctrl).Focused) {
					return (SetupImageWindow) ctrl;
				}
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e) {
			try {
				if (!invali) {
					invali = true;
					// Queues another paint, which takes the drawing branch below.
					Invalidate(); 
				} else {
					invali = false;
					// no image
					if ((Site != null) && Site.DesignMode) {
						e.Graphics.FillRectangle(Brushes.Black, 0, 0, Width, Height);
					} else {
						// Until the constructor finishes, Redraw is not tried and the area stays
						// black.
						if (Constructing) {
							e.Graphics.FillRectangle(Brushes.Black, 0, 0, Width, Height);
						} else {
							// redrawする場合の
							try {
								// Any exception from Redraw is caught and the control is filled
								// black instead.
								Redraw();
							} catch {
								e.Graphics.FillRectangle(Brushes.Black, 0, 0, Width, Height);
							}
						}
					}
					// Set only after Redraw, so DisplayUpdate handlers draw on top of the redrawn
					// image.
					graphic_obj = e.Graphics;

					if (DisplayUpdate != null) { DisplayUpdate(this, new EventArgs()); }

					// 選択中の枠表示
					if ((frame_visible) && (focused)) {
						// Rectangle i sits i pixels in from each edge: with the default width 2, a
						// 408x340 control gets one at (0,0) sized 407x339 and one at (1,1) sized
						// 405x337.
						for (int i = 0; i < frame_width; i++) { using (var pen = new Pen(frame_color)) { e.Graphics.DrawRectangle(pen, i, i, Width - i * 2 - 1, Height - i * 2 - 1); } }
					}
					graphic_obj = null;
				}
			} catch(OutOfMemoryException ex) {
				// Only OutOfMemoryException is caught here and handed to SharedClass; other
				// exceptions, such as ones from DisplayUpdate handlers, leave OnPaint.
				SharedClass.ExceptionOutOfMemory(ex);
			}
		}	

		/// <summary>
		/// The base is not called, so nothing is erased before OnPaint, which fills the area from
		/// Redraw or with black.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
		}

		/// <summary>
		/// ウィンドウサイズが変更されたら呼ばれる関数
		/// </summary>
		protected override void OnResize(EventArgs e) {
			// In the designer, resizes never reach the base.
			if (Site != null && Site.DesignMode) {
				return;
			}
			// During construction, including the Size set in InitializeComponent, the base is not
			// told about resizes.
			if (Constructing == false) { 
				base.OnResize(e);
			}
		}
		
		/// <summary>
		/// This function returns calculated X-offset in the pic-control by zoom.
		/// </summary>
		/// <param name="x">X-offset on DB</param>
		/// <returns>X-offset on control</returns>
		private int fixpos_x(double x) {
			// Multiplies by the magnification and adds the origin, then shifts by magnification/2
			// - 0.5 so the point lands at the centre of the enlarged image pixel. Example:
			// magnification 3, origin 0, x=2 gives 6 + 1.5 - 0.5 = 7, the middle of pixels 6 to 8;
			// at magnification 1 the shift is zero.
			return (int)Math.Round((x* GetMagnification)+origin.X+GetMagnification/2-0.5 ); //	１ピクセルの四捨五入を回避
		}
		/// <summary>
		/// This function returns calculated Y-offset in the pic-control by zoom.
		/// </summary>
		/// <param name="y">Y-offset on DB</param>
		/// <returns>Y-offset on control</returns>
		private int fixpos_y(double y) {
			// The same mapping as fixpos_x on the vertical axis.
			return (int)Math.Round((y * GetMagnification)+origin.Y+GetMagnification/2-0.5 ); //	１ピクセルの四捨五入を回避
		}
		
		/// <summary>
		/// Approximates an arc with one-degree chords in control pixels from th_s up to th_e; the
		/// angle grows clockwise on screen because y points down.
		/// </summary>
		private void _DrawArc(Graphics gr, Pen pen, int cx, int cy, int r, int th_s, int th_e) {
			int	th;
			const int ANGLE_180 = 180;
			const int ANGLE_360 = ANGLE_180 * 2;
			// The C# remainder keeps the sign, so -90 stays -90 here and the loops below raise it
			// to 270.
			th_s %= ANGLE_360;
			th_e %= ANGLE_360;
			for (; th_s < 0; th_s += ANGLE_360) { ; }
			for (; th_e < 0; th_e += ANGLE_360) { ; }
			// If the start is past the end, it moves back a full turn so the sweep crosses 0:
			// start 350 and end 10 become -10 to 10, which is 20 chords. Equal angles draw
			// nothing, and so does 0 to 360, because 360 reduces to 0.
			if (th_s > th_e) { th_s -= ANGLE_360; }
			int x0 = (int)(cx + r * Math.Cos(th_s * Math.PI / ANGLE_180));
			int y0 = (int)(cy + r * Math.Sin(th_s * Math.PI / ANGLE_180));
			for (th = th_s + 1; th <= th_e; th++) {
				int x1 = (int)(cx + r * Math.Cos(th * Math.PI / ANGLE_180));
				int y1 = (int)(cy + r * Math.Sin(th * Math.PI / ANGLE_180));
				gr.DrawLine(pen, x1, y1, x0, y0);
				x0 = x1;
				y0 = y1;
			}
		}
		
		private void test(double d ) {
			MessageDialog.Show( d.ToString() );
		}


		#region COMPONENT DESIGNER GENERATED

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null) components.Dispose();
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			SuspendLayout();
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Name = "SetupImageWindow";
			Size = new Size(408, 340);
			MouseUp += SetupImageWindow_MouseUp;
			ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Attached to the base MouseUp event, so it runs only when OnMouseUp forwards to the base,
		/// which means not in HandMode and not for the middle button.
		/// </summary>
		private void SetupImageWindow_MouseUp(object sender, MouseEventArgs e) {
			if (SharedClass.verifyMouseButtons(e, MouseButtons.Left) == false) { return; }
			if (frame_visible) {
				// Clears the flag on every same-type sibling, this one included, before setting it
				// here, so this path leaves only this window marked; Parent.Refresh repaints the
				// siblings so old frames disappear.
				foreach (Control ctrl in Parent.Controls) {
					if (ctrl.GetType().ToString() == GetType().ToString()) { ((SetupImageWindow) ctrl).Focused = false; }
				}
				Focused = true;
				Parent.Refresh();
			}
		}

		/// <summary>
		/// In HandMode the base OnClick is skipped, so Click subscribers hear nothing and
		/// HandModeClick fires instead; the overrides below follow the same pattern.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			if (isHandMode == false) {
				base.OnClick(e);
			} else {
				if (HandModeClick != null) { HandModeClick(this, e); }
			}
		}

		protected override void OnDoubleClick(EventArgs e) {
			if (isHandMode == false) {
				base.OnDoubleClick(e);
			} else {
				if (HandModeDoubleClick != null) { HandModeDoubleClick(this, e); }
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// The middle button takes the HandMode route for down, click, double click and up even
			// when HandMode is off.
			if ((isHandMode == false) && (e.Button != MouseButtons.Middle)) {
				base.OnMouseDown(e);
			} else {
				if (HandModeMouseDown != null) { HandModeMouseDown(this, e); }
			}
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			if ((isHandMode == false) && (e.Button != MouseButtons.Middle)) {
				base.OnMouseClick(e);
			} else {
				if (HandModeMouseClick != null) { HandModeMouseClick(this, e); }
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			if ((isHandMode == false) && (e.Button != MouseButtons.Middle)) {
				base.OnMouseDoubleClick(e);
			} else {
				if (HandModeMouseDoubleClick != null) { HandModeMouseDoubleClick(this, e); }
			}
		}

		protected override void OnMouseEnter(EventArgs e) {
			if (isHandMode == false) {
				base.OnMouseEnter(e);
			} else {
				if (HandModeMouseEnter != null) { HandModeMouseEnter(this, e); }
			}
		}

		protected override void OnMouseHover(EventArgs e) {
			if (isHandMode == false) {
				base.OnMouseHover(e);
			} else {
				if (HandModeMouseHover != null) { HandModeMouseHover(this, e); }
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			if (isHandMode == false) {
				base.OnMouseLeave(e);
			} else {
				if (HandModeMouseLeave != null) { HandModeMouseLeave(this, e); }
			}
		}

		/// <summary>
		/// Moves have no middle-button check, so with HandMode off a middle-button drag reaches
		/// MouseMove subscribers while its down and up go to the HandMode events.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e) {
			if (isHandMode == false) {
				base.OnMouseMove(e);
			} else {
				if (HandModeMouseMove != null) { HandModeMouseMove(this, e); }
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			if ((isHandMode == false) && (e.Button != MouseButtons.Middle)) {
				base.OnMouseUp(e);
			} else {
				if (HandModeMouseUp != null) { HandModeMouseUp(this, e); }
			}
		}

		protected override void OnMouseCaptureChanged(EventArgs e) {
			if (isHandMode == false) {
				base.OnMouseCaptureChanged(e);
			} else {
				if (HandModeMouseCaptureChanged != null) { HandModeMouseCaptureChanged(this, e); }
			}
		}

		#region INTERNAL PARAMETER

		/// <summary>
		/// Backs CurrentCursorState and starts at the enum's zero value; the Cursor is set from it
		/// only when that property is assigned.
		/// </summary>
		private CursorState _currentCursorState;

		#endregion INTERNAL PARAMETER
    }
}

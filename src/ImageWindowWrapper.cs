/*
 * Adds mouse-driven zoom and pan to a SetupImageWindow by hooking its resize, mouse, hand-mode and
 * display-update events. A wheel turn scales the magnification by ZoomRatio within
 * ZoomMin..ZoomMax around the cursor. A middle-button drag, or any drag in hand mode, shifts the
 * window origin, and a middle double-click resets the view. Zoom, ZoomReset, resize and display
 * updates all end in OnMagnificationChanged, which raises MagnificationChanged only when the
 * window reports a new value. The window must be set through SetImageWindow or the internal
 * constructor before any zoom or move call, since those use it directly.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Drawing;
using FZ_CustomControl;

public class ImageWindowWrapper
{
    // magnificationChanged event
    public event EventHandler MagnificationChanged;

    /// <summary>
    /// target ImageWindow
    /// </summary>
    public SetupImageWindow Target
    {
        get { return m_imageWindow; }
    }


    /// <summary>
    /// The window whose events drive this wrapper; it is replaced only through SetImageWindow,
    /// which moves every handler to the new window.
    /// </summary>
    private SetupImageWindow m_imageWindow;
    /// <summary>
    /// Re-entry guard for OnResize: FixRegion assigns Size, which raises Resize again, and the
    /// nested call returns at once.
    /// </summary>
    private bool m_resizing;
    /// <summary>
    /// Height divided by width; zero or below turns off FixRegion, so the default of -1 leaves the
    /// window size alone.
    /// </summary>
    private double m_aspect = -1.0;
    private bool m_drag = false;
    /// <summary>
    /// Mouse position at the previous drag step, not at the start of the drag; OnMouseMove advances
    /// it after each move.
    /// </summary>
    private Point m_startPoint = Point.Empty;
    private double m_zoomMin = 0.01;
    private double m_zoomMax = 16.0;
    private double m_zoomRate = 0.1;
    /// <summary>
    /// Last magnification reported to listeners; starting at -1 lets the first check fire for any
    /// other value.
    /// </summary>
    private double m_mag = -1.0;


    public ImageWindowWrapper() { }

    // コンストラクタ
    internal ImageWindowWrapper(SetupImageWindow imageWindow)
    {
        SetImageWindow(imageWindow);
    }

    /// <summary>
    /// Set target ImageWindow.
    /// </summary>
    /// <param name="imageWindow">target ImageWindow</param>
    public void SetImageWindow(SetupImageWindow imageWindow)
    {
        // The old window is unhooked first, so a replaced window no longer zooms or pans through
        // this wrapper and no handler is attached twice.
        if (m_imageWindow != null)
        {
            m_imageWindow.Resize -= new EventHandler(OnResize);
            m_imageWindow.MouseWheel -= new MouseEventHandler(OnMouseWheel);
            m_imageWindow.MouseDoubleClick -= new MouseEventHandler(OnMouseDoubleClick);
            m_imageWindow.MouseLeave -= new EventHandler(OnMouseLeave);
            m_imageWindow.MouseDown -= new MouseEventHandler(OnMouseDown );
            m_imageWindow.MouseUp -= new MouseEventHandler(OnMouseUp );
            m_imageWindow.MouseMove -= new MouseEventHandler(OnMouseMove);
            // Hand-mode events share the plain mouse handlers, so panning behaves the same
            // whichever event the window raises.
            m_imageWindow.HandModeMouseDoubleClick -= new MouseEventHandler(OnMouseDoubleClick);
            m_imageWindow.HandModeMouseLeave -= new EventHandler(OnMouseLeave);
            m_imageWindow.HandModeMouseDown -= new MouseEventHandler(OnMouseDown);
            m_imageWindow.HandModeMouseUp -= new MouseEventHandler(OnMouseUp);
            m_imageWindow.HandModeMouseMove -= new MouseEventHandler(OnMouseMove);
            m_imageWindow.HandModeMouseCaptureChanged -= new EventHandler(OnMouseCaptureChanged);

            m_imageWindow.DisplayUpdate -= new EventHandler(ImageWindowWrapper_DisplayUpdate);
        }

        m_imageWindow = imageWindow;

        if (m_imageWindow != null)
        {
            m_imageWindow.Resize += new EventHandler(OnResize);
            m_imageWindow.MouseWheel += new MouseEventHandler(OnMouseWheel);
            m_imageWindow.MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
            m_imageWindow.MouseLeave += new EventHandler(OnMouseLeave);
            m_imageWindow.MouseDown += new MouseEventHandler(OnMouseDown);
            m_imageWindow.MouseUp += new MouseEventHandler(OnMouseUp);
            m_imageWindow.MouseMove += new MouseEventHandler(OnMouseMove);
            m_imageWindow.HandModeMouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
            m_imageWindow.HandModeMouseLeave += new EventHandler(OnMouseLeave);
            m_imageWindow.HandModeMouseDown += new MouseEventHandler(OnMouseDown);
            m_imageWindow.HandModeMouseUp += new MouseEventHandler(OnMouseUp);
            m_imageWindow.HandModeMouseMove += new MouseEventHandler(OnMouseMove);
            m_imageWindow.HandModeMouseCaptureChanged += new EventHandler(OnMouseCaptureChanged);

            m_imageWindow.DisplayUpdate += new EventHandler(ImageWindowWrapper_DisplayUpdate);
        }
    }

    /// <summary>
    /// Zoom minimum magnification.
    /// </summary>
    public double ZoomMin
    {
        get { return m_zoomMin; }
        set { m_zoomMin = value; }
    }

    /// <summary>
    /// Zoom maximum magnification.
    /// </summary>
    public double ZoomMax
    {
        get { return m_zoomMax; }
        set { m_zoomMax = value; }
    }

    /// <summary>
    /// Zoom value when mouse wheel turns one notch.
    /// </summary>
    public double ZoomRatio
    {
        get { return m_zoomRate; }
        set { m_zoomRate = value; }
    }

    /// <summary>
    /// Image Aspect ratio.
    /// </summary>
    public double AspectRate
    {
        get { return m_aspect; }
        set { m_aspect = value; }
    }


    // キャンパスウィンドウリサイズイベント
    private void OnResize(object sender, EventArgs e)
    {
        if (m_resizing)
            return;

        m_resizing = true;

        FixRegion(m_aspect);

        OnMagnificationChanged(EventArgs.Empty);
        m_resizing = false;
    }

    // アスペクト比を操作し、キャンパスの幅、高さを求める。
    private void FixRegion(double aspectRate)
    {
        // Reads the field, not the parameter; the only caller passes m_aspect, so both hold the
        // same value.
        if (m_aspect <= 0.0)
            return;

        // With an 800x600 window and aspect 0.5 this gives 1200 and 400, so the size becomes
        // (min(800,1200), min(600,400)) = 800x400; the window only shrinks.
        int height = (int)(m_imageWindow.Height / aspectRate);
        int width = (int)(m_imageWindow.Width * aspectRate);

        m_imageWindow.Size = new Size(Math.Min(m_imageWindow.Width, height), Math.Min(m_imageWindow.Height, width));
    }

    /// <summary>
    /// Zoom.
    /// </summary>
    /// <param name="after">Magnification to change</param>
    /// <param name="before">Current magnification</param>
    /// <param name="centerPoint">Zoomed center point</param>
    public void Zoom(double after, double before, Point centerPoint)
    {
        // Keeps the image point under centerPoint fixed: with center 100, origin 0, before 1.0 and
        // after 1.1, the new origin is 100 - 110 = -10, and that point is still drawn at -10 +
        // 1.1*100 = 100.
        int ox = (int)(centerPoint.X - (after * (centerPoint.X - m_imageWindow.origin.X)) / before);
        int oy = (int)(centerPoint.Y - (after * (centerPoint.Y - m_imageWindow.origin.Y)) / before);

        // Magnification and origin change together between BeginUpdate and EndUpdate.
        m_imageWindow.BeginUpdate();
        m_imageWindow.magnification = after;
        m_imageWindow.origin = new Point(ox, oy);
        m_imageWindow.EndUpdate();

        OnMagnificationChanged(EventArgs.Empty);

        m_imageWindow.Invalidate();
    }

    /// <summary>
    /// Reset magnification.
    /// </summary>
    public void ZoomReset()
    {
        m_imageWindow.BeginUpdate();
        // The event check afterwards reads GetMagnification, so listeners see the value the window
        // reports, not this -1.
        m_imageWindow.magnification = -1;
        m_imageWindow.origin = new Point(0, 0);
        m_imageWindow.EndUpdate();

        OnMagnificationChanged(EventArgs.Empty);

        m_imageWindow.Invalidate();
    }

    /// <summary>
    /// Zoom-in.
    /// </summary>
    /// <param name="location">Zoomed center point</param>
    public void ZoomIn(Point location)
    {
        double current = m_imageWindow.GetMagnification;
        // With rate 0.1, 1.0 becomes 1.1, and 15.0 becomes 16.5, which the max limit cuts back to
        // 16.0.
        double zoom = current * (1 + m_zoomRate);
        if (zoom < m_zoomMin)
        {
            zoom = m_zoomMin;
        }
        // The max limit is applied last, so it wins if ZoomMin is set above ZoomMax.
        if (zoom > m_zoomMax)
        {
            zoom = m_zoomMax;
        }

        Zoom(zoom, current, location);
    }

    /// <summary>
    /// Zoom-out.
    /// </summary>
    /// <param name="location">Zoomed center point</param>
    public void ZoomOut(Point location)
    {
        double current = m_imageWindow.GetMagnification;

        // With rate 0.1, 0.011 becomes 0.0099, which the min limit raises to 0.01; a rate of 1 or
        // more would give zero or less before the limit is applied.
        double zoom = current * (1 - m_zoomRate);
        if (zoom < m_zoomMin)
        {
            zoom = m_zoomMin;
        }
        if (zoom > m_zoomMax)
        {
            zoom = m_zoomMax;
        }

        Zoom(zoom, current, location);
    }

    /// <summary>
    /// Move image.
    /// </summary>
    /// <param name="movement">Amount of move of coordinates.</param>
    public void ImageMove(Size movement)
    {
        m_imageWindow.BeginUpdate();
        m_imageWindow.origin = new Point(m_imageWindow.origin.X + movement.Width, m_imageWindow.origin.Y + movement.Height);
        m_imageWindow.EndUpdate();

        m_imageWindow.Invalidate();
    }

    // マウスホイールイベント
    private void OnMouseWheel(object sender, MouseEventArgs e)
    {
        // Only a positive Delta zooms in; zero and negative both zoom out.
        if (e.Delta > 0)
        {
            ZoomIn(e.Location);
        }
        else
        {
            ZoomOut(e.Location);
        }
    }

    // マウスホール押下ダブルクリックイベント
    private void OnMouseDoubleClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Middle)
        {
            ZoomReset();
        }
    }

    // マウスダウンイベント
    private void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (IsHandMode())
        {
            m_imageWindow.CurrentCursorState = CursorState.Grip;
        }

        // A middle-button press, or any button in hand mode, starts a drag from this point.
        if (e.Button == MouseButtons.Middle
          || IsHandMode())
        {
            m_drag = true;
            m_startPoint = e.Location;
        }
    }

    // マウスアップイベント
    private void OnMouseUp(object sender, MouseEventArgs e)
    {
        if (IsHandMode())
        {
            m_imageWindow.CurrentCursorState = CursorState.Hand;
        }
        
        if (e.Button == MouseButtons.Middle 
          || IsHandMode())
        {
            m_drag = false;
        }
    }

    // マウスムーブイベント
    private void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (IsHandMode())
        {
            // Only the Default cursor is turned into Hand, so the Grip set by OnMouseDown stays
            // during a drag.
            if (m_imageWindow.CurrentCursorState == CursorState.Default)
            {
                m_imageWindow.CurrentCursorState = CursorState.Hand;
            }
        }
        else
        {
            m_imageWindow.CurrentCursorState = CursorState.Default;
        }
        
        if (e.Button == MouseButtons.Middle
            || IsHandMode())
        {
            if (m_drag == true)
            {
                // Moves by the offset since the last event, then advances the start point, so the
                // image follows the mouse one step at a time.
                ImageMove(new Size(e.Location.X - m_startPoint.X, e.Location.Y - m_startPoint.Y));
                m_startPoint = e.Location;
            }
        }
    }

    // マウスリーブイベント
    private void OnMouseLeave(object sender, EventArgs e)
    {
        m_imageWindow.CurrentCursorState = CursorState.Default;
    }
    
    private void OnMouseCaptureChanged(object sender, EventArgs e)
    {
        // Losing mouse capture ends the drag, so a missed MouseUp cannot leave the image following
        // the pointer.
        m_drag = false;
    }


    private void OnMagnificationChanged(EventArgs e)
    {
        double current = m_imageWindow.GetMagnification;
        // The values are compared exactly, so any change at all raises the event.
        if (current != m_mag)
        {
            m_mag = current;

            if (MagnificationChanged != null)
                MagnificationChanged(this, e);
        }
    }


    private void ImageWindowWrapper_DisplayUpdate(object sender, EventArgs e)
    {
        OnMagnificationChanged(EventArgs.Empty);
    }


    private bool IsHandMode()
    {
        // Hand mode counts only while the window does not ask for it to be ignored.
        return m_imageWindow.HandMode && !m_imageWindow.IgnoreHandMode;
    }
}

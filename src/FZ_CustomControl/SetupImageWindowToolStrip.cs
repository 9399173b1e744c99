/*
 * A toolbar that drives a SetupImageWindow through an ImageWindowWrapper (imgMain). It offers
 * zoom, pan, hand-cursor and zoom-percentage controls, four arrow buttons laid over the image
 * window, and a floating thumbnail with a red frame marking the visible region. Assigning
 * ImageWindow unhooks the old target's events, binds the new one, subscribes again, places the
 * arrow buttons, and then calls InitImageWindow, InitSubControl and InitThumbnailWindow in that
 * order. Nearly every action is gated by IsBinding, so an unbound toolbar does nothing.
 * Frame_X..Frame_H are written while the thumbnail draws and read by its mouse handlers, and
 * tickval is shared between the arrow buttons and timerPushButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FZ_CustomControl
{
    public class SetupImageWindowToolStrip : ControlBase
    {
        /// <summary>
        /// Stays true until the constructor finishes; while true, InitThumbnailWindow only hides
        /// and refreshes the thumbnail and does not copy unit settings from the target.
        /// </summary>
        private bool Constructing = true;
        /// <summary>
        /// Distance handed to ImageMove for each arrow click or timer tick; each button picks its
        /// own sign.
        /// </summary>
        private int m_moveLength = 20;
        /// <summary>
        /// A zero dimension means unbounded (see ConvertZeroToUnbounded), so the default caps only
        /// the thumbnail height, at 129.
        /// </summary>
        private Size m_thumbnailMaximumSize = new Size(0,129);

        public SetupImageWindowToolStrip()
        {
            // Must run first, because every statement below touches child controls that it
            // creates.
            InitializeComponent();
            if (this.Site != null && this.Site.DesignMode)
            {
                // In the designer, the control's height is pinned to the inner tool strip's
                // height, as OnResize does at run time.
                base.Height = toolImageBottom.Height;
            }
            // The wrapper exists from here on with no target; ImageWindow later supplies one, and
            // IsBinding checks for it.
            imgMain = new ImageWindowWrapper();
            // Holds the step, as {x, y}, that the press-and-hold timer applies on each tick; it is
            // zero while no arrow button is held.
            tickval = new int[2];
            tickval[0] = 0;
            tickval[1] = 0;
            // The timer's interval is in milliseconds: the first tick waits pushMargin (500), and
            // later ticks repeat every interval (100).
            interval = 100;
            pushMargin = 500;
            this.ThumbnailVisible = false;
            Constructing = false;

            // Hooked on the inner TextBox so that Tab can be marked as an input key and reach
            // txtZoomScale_KeyDown.
            this.txtZoomScale.TextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(txtZoomScale_PreviewKeyDown);
            // Mono sizes a hosted TextBox by its text, down to 1 px while it is empty; this keeps the
            // designed width.
            this.txtZoomScale.TextBox.MinimumSize = new Size(70, 0);
            // True on every platform except WinCE; imgThumbnail_DisplayUpdate reads it to draw an
            // extra segment at the frame's top-left corner.
            isXP = (System.Environment.OSVersion.Platform != PlatformID.WinCE);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Clearing the binding runs the ImageWindow setter's unsubscribe step, so the target
            // stops calling handlers on a toolbar that no longer has a handle.
            ImageWindow = null;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Reparenting can happen after the target was set, so the arrow buttons are moved into
            // the target again here.
            InitSubControl();
        }

        private void InitSubControl()
        {
            // The arrow buttons become children of the image window so they overlay the image, and
            // BringToFront keeps them above its other children. This is skipped in design mode or
            // when unbound.
            if (!SharedClass.DesignMode() && imgMain.Target != null && IsBinding())
            {
                imgMain.Target.Controls.Add(this.btnMoveUp);
                imgMain.Target.Controls.Add(this.btnMoveDown);
                imgMain.Target.Controls.Add(this.btnMoveLeft);
                imgMain.Target.Controls.Add(this.btnMoveRight);
                this.btnMoveUp.BringToFront();
                this.btnMoveDown.BringToFront();
                this.btnMoveLeft.BringToFront();
                this.btnMoveRight.BringToFront();
            }
        }

        private void InitImageWindow()
        {
            if (IsBinding())
            {
                // Copies the target's mode; the HandMode setter also updates the button icons and
                // writes the same value back to the target.
                HandMode = imgMain.Target.HandMode;
            }
            else
            {
                HandMode = false;
            }
        }

        public SetupImageWindow ImageWindow
        {
            get
            {
                return imgMain.Target;
            }
            set
            {
                // Assigning the same window again returns early, so handlers are never subscribed
                // twice.
                if (imgMain.Target == value)
                    return;

                // Handlers are removed from the old target before SetImageWindow replaces it,
                // because Target points to the new window afterwards.
                if (IsBinding())
                {
                    imgMain.MagnificationChanged -= new System.EventHandler(imgMain_MagnificationChanged);
                    imgMain.Target.MouseLeave -= new EventHandler(imgMain_MouseLeave);
                    imgMain.Target.MouseMove -= new MouseEventHandler(imgMain_MouseMove);
                    imgMain.Target.HandModeMouseLeave -= new EventHandler(imgMain_MouseLeave);
                    imgMain.Target.HandModeMouseMove -= new MouseEventHandler(imgMain_MouseMove);
                    imgMain.Target.DisplayUpdate -= new EventHandler(RefreshImagePanel);
                    imgMain.Target.DisplayUpdate -= new EventHandler(imgMain_DisplayUpdate);
                    imgMain.Target.Resize -= new EventHandler(ResizeImageWindow);
                    imgMain.Target.VisibleChanged -= new EventHandler(imgMain_VisibleChanged);
                    imgMain.Target.EnabledChanged -= new EventHandler(imgMain_EnabledChanged);
                    imgMain.Target.Disposed -= new EventHandler(imgMain_Disposed);
                }

                imgMain.SetImageWindow(value);

                if (value != null)
                {
                    imgMain.MagnificationChanged += new System.EventHandler(imgMain_MagnificationChanged);
                    imgMain.Target.MouseLeave += new EventHandler(imgMain_MouseLeave);
                    imgMain.Target.MouseMove += new MouseEventHandler(imgMain_MouseMove);
                    imgMain.Target.HandModeMouseLeave += new EventHandler(imgMain_MouseLeave);
                    imgMain.Target.HandModeMouseMove += new MouseEventHandler(imgMain_MouseMove);
                    // DisplayUpdate gets two handlers: one keeps the thumbnail in step with the
                    // target, the other refreshes the cursor coordinates.
                    imgMain.Target.DisplayUpdate += new EventHandler(RefreshImagePanel);
                    imgMain.Target.DisplayUpdate += new EventHandler(imgMain_DisplayUpdate);
                    imgMain.Target.Resize += new EventHandler(ResizeImageWindow);
                    imgMain.Target.VisibleChanged += new EventHandler(imgMain_VisibleChanged);
                    imgMain.Target.EnabledChanged += new EventHandler(imgMain_EnabledChanged);
                    imgMain.Target.Disposed += new EventHandler(imgMain_Disposed);

                    // Each arrow button sits 3 px inside one edge and is centred along it; for a
                    // 640x480 target, the 24x100 left button lands at (3, (480-100)/2) = (3, 190).
                    btnMoveLeft.Location = new Point(3, (imgMain.Target.Height - btnMoveLeft.Height) / 2);
                    btnMoveRight.Location = new Point(imgMain.Target.Width - btnMoveRight.Width - 3, (imgMain.Target.Height - btnMoveLeft.Height) / 2);
                    btnMoveUp.Location = new Point((imgMain.Target.Width - btnMoveUp.Width) / 2, 3);
                    btnMoveDown.Location = new Point((imgMain.Target.Width - btnMoveDown.Width) / 2, imgMain.Target.Height - btnMoveDown.Height - 3);
                    this.SetScaleText(imgMain.Target.GetMagnification);
                }

                // With a null value, InitSubControl does nothing and InitThumbnailWindow only
                // hides and refreshes the thumbnail, while InitImageWindow turns hand mode off.
                InitImageWindow();
                InitSubControl();
                InitThumbnailWindow();
                Invalidate();
            }
        }

        /// <summary>
        /// ZoomMin, ZoomMax and ZoomRatio pass straight through to the wrapper, so they can be set
        /// before any window is bound.
        /// </summary>
        public double ZoomMin
        {
            get
            {
                return imgMain.ZoomMin;
            }
            set
            {
                imgMain.ZoomMin = value;
            }
        }

        public double ZoomMax
        {
            get
            {
                return imgMain.ZoomMax;
            }
            set
            {
                imgMain.ZoomMax = value;
            }
        }

        public double ZoomRatio
        {
            get
            {
                return imgMain.ZoomRatio;
            }
            set
            {
                imgMain.ZoomRatio = value;
            }
        }

        /// <summary>
        /// Not range-checked; a negative value reverses every arrow direction.
        /// </summary>
        public int MoveLength
        {
            get
            {
                return m_moveLength;
            }
            set
            {
                m_moveLength = value;
            }
        }

        /// <summary>
        /// The icon for the active mode gets the normal image and the other gets its disabled
        /// image. The value reaches the target only when bound; otherwise it is only stored.
        /// </summary>
        [Browsable(false)]
        public bool HandMode
        {
            get
            {
                return m_HandMode;
            }
            set
            {
                m_HandMode = value;
                if (value == true)
                {
                    this.btnDefaultCursor.Image = Properties.Resources.DefaultCursorDisabled;
                    this.btnHandCursor.Image = Properties.Resources.HandCursor;
                }
                else
                {
                    this.btnDefaultCursor.Image = Properties.Resources.DefaultCursor;
                    this.btnHandCursor.Image = Properties.Resources.HandCursorDisabled;
                }
                if (IsBinding())
                {
                    imgMain.Target.HandMode = m_HandMode;
                }
            }
        }

        /// <summary>
        /// Showing or hiding the four overlay arrow buttons is the whole effect; this property does
        /// not touch the target.
        /// </summary>
        [Browsable(false)]
        public bool MoveMode
        {
            get
            {
                return m_moveMode;
            }
            set
            {
                m_moveMode = value;
                btnMoveUp.Visible = m_moveMode;
                btnMoveDown.Visible = m_moveMode;
                btnMoveLeft.Visible = m_moveMode;
                btnMoveRight.Visible = m_moveMode;
            }
        }

        /// <summary>
        /// Switches the thumbnail's visibility and the toggle button's icon together.
        /// </summary>
        [Browsable(false)]
        public bool ThumbnailVisible
        {
            get
            {
                return m_thumbnailVisible;
            }
            set
            {
                m_thumbnailVisible = value;
                imgThumbnail.Visible = m_thumbnailVisible;
                if (value == true)
                {
                    this.btnThumbnail.Image = Properties.Resources.ThumbnailOn;
                }
                else
                {
                    this.btnThumbnail.Image = Properties.Resources.ThumbnailOff;
                }
            }
        }

        /// <summary>
        /// The value is rejected when both dimensions are zero (Size.Empty) or either is negative;
        /// a single zero dimension is allowed and means unbounded.
        /// </summary>
        [DefaultValue(typeof(Size), "0, 129")]
        public Size ThumbnailMaximumSize
        {
            get
            {
                return m_thumbnailMaximumSize;
            }
            set
            {
                if (value == Size.Empty || value.Height < 0 || value.Width < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_thumbnailMaximumSize = value;
            }
        }

        /// <summary>
        /// This and the three public methods after it do nothing while no window is bound.
        /// </summary>
        public void ZoomReset()
        {
            if (IsBinding())
            {
                imgMain.ZoomReset();
            }
        }

        public void ZoomIn(Point location)
        {
            if (IsBinding())
            {
                imgMain.ZoomIn(location);
            }
        }

        public void ZoomOut(Point location)
        {
            if (IsBinding())
            {
                imgMain.ZoomOut(location);
            }
        }

        public void ImageMove(Size movement)
        {
            if (IsBinding())
            {
                imgMain.ImageMove(movement);
            }
        }

        #region Private Methods

        /// <summary>
        /// The toolbar follows the target's visibility, but the thumbnail and arrow buttons follow
        /// it only when their own switches are on, so hidden features stay hidden when the target
        /// reappears.
        /// </summary>
        private void imgMain_VisibleChanged(object sender, EventArgs e)
        {
            if (!SharedClass.DesignMode() && IsBinding())
            {
                base.Visible = imgMain.Target.Visible;
                if (m_thumbnailVisible)
                {
                    imgThumbnail.Visible = imgMain.Target.Visible;
                }

                if (m_moveMode)
                {
                    btnMoveUp.Visible = imgMain.Target.Visible;
                    btnMoveDown.Visible = imgMain.Target.Visible;
                    btnMoveLeft.Visible = imgMain.Target.Visible;
                    btnMoveRight.Visible = imgMain.Target.Visible;
                }
            }
        }

        private void imgMain_EnabledChanged(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                // Unlike visibility, the enabled state is copied to all parts unconditionally.
                base.Enabled = imgMain.Target.Enabled;
                imgThumbnail.Enabled = imgMain.Target.Enabled;
                btnMoveUp.Enabled = imgMain.Target.Enabled;
                btnMoveDown.Enabled = imgMain.Target.Enabled;
                btnMoveLeft.Enabled = imgMain.Target.Enabled;
                btnMoveRight.Enabled = imgMain.Target.Enabled;
            }
        }

        private void imgMain_Disposed(object sender, EventArgs e)
        {
            // Unbinding on disposal removes this control's handlers from the dead target.
            ImageWindow = null;
        }

        private void btnFit_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ZoomReset();
            }
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                // Zooming is anchored on the target's centre, for example (320, 240) on a 640x480
                // window.
                imgMain.ZoomIn(new Point(imgMain.Target.Width / 2, imgMain.Target.Height / 2));
            }
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ZoomOut(new Point(imgMain.Target.Width / 2, imgMain.Target.Height / 2));
            }
        }

        private void imgMain_MouseLeave(object sender, EventArgs e)
        {
            this.lblLocationInfo.Text = "";
        }

        private void imgMain_MouseMove(object sender, MouseEventArgs e)
        {
            // GetLawPoint maps the mouse's client position before it is shown as "(x, y)".
            Point pt = imgMain.Target.GetLawPoint(e.X, e.Y);
            this.lblLocationInfo.Text = String.Format("({0}, {1})", pt.X, pt.Y);
        }

        private void imgMain_DisplayUpdate(object sender, EventArgs e)
        {
            //カーソル位置表示
            Point ptNow = imgMain.Target.PointToClient(Control.MousePosition);
            //マウスが中ではない
            if (ptNow.X < 0 || ptNow.Y < 0 || ptNow.X > imgMain.Target.Width || ptNow.Y > imgMain.Target.Height)
            {
                this.lblLocationInfo.Text = "";
            }
            else
            {
                Point ptCurr = imgMain.Target.GetLawPoint(ptNow.X, ptNow.Y);
                this.lblLocationInfo.Text = String.Format("({0}, {1})", ptCurr.X, ptCurr.Y);
            }
        }

        private void imgMain_MagnificationChanged(object sender, EventArgs e)
        {
            this.SetScaleText(imgMain.Target.GetMagnification);
        }

        private void txtZoomScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                if (IsBinding())
                {
                    // Moving focus to the image window makes the text box validate, which applies
                    // the typed percentage.
                    imgMain.Target.Select();
                }
            }
        }

        private void txtZoomScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, '.' and backspace (0x08) get through; every other character is
            // swallowed by setting Handled.
            if (e.KeyChar < '0' || '9' < e.KeyChar)
            {
                if (e.KeyChar != '.' && e.KeyChar != 0x08)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Text that does not parse cancels validation and keeps focus in the box. A parsed value
        /// is clamped to 1..1600 percent and rewritten in the standard format: "2000" becomes 1600,
        /// and SetScaleText(16) writes "1600.000".
        /// </summary>
        private void txtZoomScale_Validating(object sender, CancelEventArgs e)
        {
            if (IsBinding())
            {
                double dbl;
                if (!Double.TryParse(txtZoomScale.Text, out dbl))
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    if (dbl < 1)
                    {
                        dbl = 1;
                    }
                    if (dbl > 1600)
                    {
                        dbl = 1600;
                    }
                    this.SetScaleText(dbl / 100);
                }
            }
        }

        private void txtZoomScale_Validated(object sender, EventArgs e)
        {
            // m_suspend is true only while SetScaleText is writing the text.
            if (m_suspend) 
            { 
                return; 
            }
            if (IsBinding())
            {
                // The text holds a percentage, so dividing by 100 gives the magnification;
                // "150.000" zooms from the current value to 1.5 around the window centre.
                double scale = Convert.ToDouble(txtZoomScale.Text) / 100;
                double curScale = imgMain.Target.GetMagnification;
                Point anchor = new Point(imgMain.Target.Width / 2, imgMain.Target.Height / 2);
                imgMain.Zoom(scale, curScale, anchor);
            }
        }

        /// <summary>
        /// The ".000" format gives three decimals with no leading zero below 1: a scale of 1.25
        /// shows "125.000", and a scale of 0.005 shows ".500".
        /// </summary>
        private void SetScaleText(double scale)
        {
            m_suspend = true;
            txtZoomScale.Text = String.Format("{0:.000}", scale * 100);
            m_suspend = false;
        }

        private void btnDefaultCursor_Click(object sender, EventArgs e)
        {
            this.HandMode = false;
        }

        private void btnHandCursor_Click(object sender, EventArgs e)
        {
            this.HandMode = true;
        }

        /// <summary>
        /// Only the left button starts a hold. The step is loaded and the timer first waits
        /// pushMargin; Click still fires on release, so a quick click moves once and a held button
        /// also moves once more when released.
        /// </summary>
        private void btnMoveUp_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            tickval[0] = 0;
            tickval[1] = m_moveLength;
            timerPushButton.Interval = pushMargin;
            this.timerPushButton.Enabled = true;
        }

        private void btnMoveLeft_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            // The signs here match the corresponding Click handlers: left (+len, 0), down (0,
            // -len), right (-len, 0), up (0, +len).
            tickval[0] = m_moveLength;
            tickval[1] = 0;
            timerPushButton.Interval = pushMargin;
            this.timerPushButton.Enabled = true;
        }

        private void btnMoveDown_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            tickval[0] = 0;
            tickval[1] = -m_moveLength;
            timerPushButton.Interval = pushMargin;
            this.timerPushButton.Enabled = true;
        }

        private void btnMoveRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            tickval[0] = -m_moveLength;
            tickval[1] = 0;
            timerPushButton.Interval = pushMargin;
            this.timerPushButton.Enabled = true;
        }

        /// <summary>
        /// Shared by all four arrow buttons; it stops the timer and clears the step so a stray tick
        /// applies no movement.
        /// </summary>
        private void btnAny_MouseUp(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            this.timerPushButton.Enabled = false;
            tickval[0] = 0;
            tickval[1] = 0;
        }

        private void timerPushButton_Tick(object sender, EventArgs e)
        {
            // The first tick arrives after pushMargin; switching to interval makes the following
            // ticks repeat faster.
            timerPushButton.Interval = interval;
            if (IsBinding())
            {
                imgMain.ImageMove(new Size(tickval[0], tickval[1]));
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ImageMove(new Size(0, m_moveLength));
            }
        }

        private void btnMoveRight_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ImageMove(new Size(-m_moveLength, 0));
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ImageMove(new Size(0, -m_moveLength));
            }
        }

        private void btnMoveLeft_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                imgMain.ImageMove(new Size(m_moveLength, 0));
            }
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                // Toggles only while bound.
                MoveMode = !MoveMode;
            }
        }

        protected override void ParentForm_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Tooltip texts are looked up by key from the "FZ_CustomControl" text data, and
                // the handle is closed once all of them are read.
                IntPtr hText = FZ_FormBase.FZ_FormBase.OpenTextData("FZ_CustomControl", 0);
                btnDefaultCursor.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "OPERATE_OBJECTS");
                btnHandCursor.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "MOVE_DISPLAY_IMAGE");
                btnFit.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "ZOOM_RESET");
                btnZoomIn.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "ZOOM_IN");
                btnZoomOut.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "ZOOM_OUT");
                btnMove.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "SHOW_MOVE_IMAGE_BUTTON");
                btnThumbnail.ToolTipText = FZ_FormBase.FZ_FormBase.GetText(hText, "DISPLAY_IMAGE_OVERVIEW");
                FZ_FormBase.FZ_FormBase.CloseTextData(hText);

                if (IsBinding())
                {
                    SetScaleText(imgMain.Target.GetMagnification);
                }
            }
            // The zoom is reset after the base handler runs, and the thumbnail is then initialised
            // again for the loaded form.
            base.ParentForm_Load(sender, e);
            if (IsBinding())
            {
                imgMain.ZoomReset();
            }
            InitThumbnailWindow();
        }

        private void InitThumbnailWindow()
        {
            // The thumbnail is always hidden first, so any rebinding or form load starts with the
            // overview closed.
            this.ThumbnailVisible = false;
            if (IsBinding() && !Constructing)
            {
                if (this.Site == null || !this.Site.DesignMode)
                {
                    // Copies the target's unitNo, sets subNo to 10000 and fits the zoom. The
                    // RefreshImagePanel handler later copies the target's subNo over this value on
                    // each display update.
                    imgThumbnail.unitNo = imgMain.Target.unitNo;
                    imgThumbnail.subNo = 10000; //全体表示
                    imgThumbnail.SetZoomFit();
                    MoveMode = false;
                }
            }
            // Refreshed even when unbound, so a cleared binding repaints the thumbnail too.
            imgThumbnail.Refresh();
        }

        /// <summary>
        /// Called when the toolbar moves or resizes and when the target resizes, so the thumbnail
        /// keeps its size and place next to the toolbar.
        /// </summary>
        private void ThumbnailRefresh()
        {
            if (IsBinding())
            {
                ThumbnailAdjustSize();
            }
            imgThumbnail.Invalidate();
        }

        /// <summary>
        /// Example: (0, 129) becomes (Int32.MaxValue, 129), so only the height limits the fit in
        /// ThumbnailAdjustSize.
        /// </summary>
        private static Size ConvertZeroToUnbounded(Size size)
        {
            if (size.Width == 0)
            {
                size.Width = Int32.MaxValue;
            }
            if (size.Height == 0)
            {
                size.Height = Int32.MaxValue;
            }
            return size;
        }

        private void ThumbnailAdjustSize()
        {
            if (IsBinding())
            {
                //サムネイルのウィンドウのサイズを画像のサイズに合わす
                Size scSz = ConvertZeroToUnbounded(ThumbnailMaximumSize);

                int x, y;
                // Fits the target's aspect ratio inside the maximum size. For a 640x480 target and
                // the default (0, 129): a1 = 1.333 is below the huge a2, so x = (int)(129 * 1.333)
                // = 172 and y = 129.
                double a1 = (double)imgMain.Target.Width / (double)imgMain.Target.Height;
                double a2 = (double)scSz.Width / (double)scSz.Height;
                if (a1 < a2)
                {
                    x = (int)(scSz.Height * a1);
                    y = scSz.Height;
                }
                else
                {
                    y = (int)(scSz.Width / a1);
                    x = scSz.Width;
                }
                if (this.Parent != null && this.TopLevelControl != null)
                {
                    // The thumbnail's bottom-right corner sits 3 px above and left of the
                    // toolbar's top-right corner. The point is converted from parent coordinates
                    // to the top-level control, because that control hosts the thumbnail.
                    Point p1 = new Point(this.Right - x - 3, this.Top - y - 3);
                    Point p2 = this.Parent.PointToScreen(p1);
                    p2 = this.TopLevelControl.PointToClient(p2);
                    imgThumbnail.SetBounds(p2.X, p2.Y, x, y);
                }
            }
        }

        private void btnThumbnail_Click(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                //サムネイル位置調整
                this.TopLevelControl.Controls.Add(imgThumbnail);
                imgThumbnail.BringToFront();
                ThumbnailAdjustSize();
                //開閉
                ThumbnailVisible = !ThumbnailVisible;
            }
        }

        private void RefreshImagePanel(object sender, EventArgs e)
        {
            if (IsBinding())
            {
                // Keeps the thumbnail showing the same unit and sub number as the target after
                // each display update.
                imgThumbnail.unitNo = imgMain.Target.unitNo;
                imgThumbnail.subNo = imgMain.Target.subNo;
            }
            imgThumbnail.Refresh();
        }

        private void ResizeImageWindow(object sender, EventArgs e)
        {
            // Skipped while the target has zero height; otherwise the buttons are repositioned
            // exactly as in the ImageWindow setter.
            if (IsBinding() && imgMain.Target.Height > 0)
            {
                btnMoveLeft.Location = new Point(3, (imgMain.Target.Height - btnMoveLeft.Height) / 2);
                btnMoveRight.Location = new Point(imgMain.Target.Width - btnMoveRight.Width - 3, (imgMain.Target.Height - btnMoveLeft.Height) / 2);
                btnMoveUp.Location = new Point((imgMain.Target.Width - btnMoveUp.Width) / 2, 3);
                btnMoveDown.Location = new Point((imgMain.Target.Width - btnMoveDown.Width) / 2, imgMain.Target.Height - btnMoveDown.Height - 3);
                ThumbnailRefresh();
            }
        }

        //全体表示画面の表示更新
        private void imgThumbnail_DisplayUpdate(object sender, EventArgs e)
        {
            // Computes the frame in thumbnail pixels. _ThumbWidth is the thumbnail width divided
            // by its own magnification. Example: thumbnail 172x129 at magnification 0.1 gives
            // 1720; with main magnification 0.5 and origin (-200, -100), Frame_X = 200*172/860 =
            // 40, Frame_W = 640*172/860 = 128, and Frame_H = 640*129/860 = 96. The target width
            // can serve for the height because ThumbnailAdjustSize gives the thumbnail the
            // target's aspect ratio.
            if (IsBinding())
            {
                try
                {
                    //縮尺率
                    SizeRate = (double)imgThumbnail.Width / (double)imgMain.Target.Width;

                    int _ThumbWidth = (int)(imgThumbnail.Width / imgThumbnail.GetMagnification);
                    if (imgMain.Target.GetMagnification > 0)
                    {
                        //表示枠データ作成
                        Frame_X = (int)((-imgMain.Target.origin.X * imgThumbnail.Width) / (_ThumbWidth * imgMain.Target.GetMagnification));
                        Frame_Y = (int)((-imgMain.Target.origin.Y * imgThumbnail.Width) / (_ThumbWidth * imgMain.Target.GetMagnification));
                        Frame_W = (int)((imgMain.Target.Width * imgThumbnail.Width) / (_ThumbWidth * imgMain.Target.GetMagnification));
                        Frame_H = (int)((imgMain.Target.Width * imgThumbnail.Height) / (_ThumbWidth * imgMain.Target.GetMagnification));
                    }
                    else
                    {
                        // When the magnification is not positive, the frame covers the whole
                        // thumbnail, which also avoids dividing by zero.
                        Frame_X = 0;
                        Frame_Y = 0;
                        Frame_W = imgThumbnail.Width;
                        Frame_H = imgThumbnail.Height;
                    }

                    //表示枠作成
                    Graphics g = imgThumbnail.Graphic;
                    Pen p = new Pen(Color.Red);
                    p.Width = 1;
                    if (isXP)
                    {
                        //XPの場合、左上ドットは描けないので、横線を追加
                        g.DrawLine(p, Frame_X, Frame_Y, Frame_X + 1, Frame_Y);
                    }
                    // Subtracting 1 keeps the outline inside Frame_W x Frame_H, because GDI+
                    // DrawRectangle covers width + 1 pixels.
                    g.DrawRectangle(p, Frame_X, Frame_Y, Frame_W - 1, Frame_H - 1);
                    //中心線（中央のターゲット用に線だけ全面）
                    g.DrawLine(p, Frame_X + Frame_W / 2, 0, Frame_X + Frame_W / 2, imgThumbnail.Height);
                    g.DrawLine(p, 0, Frame_Y + Frame_H / 2, imgThumbnail.Width, Frame_Y + Frame_H / 2);
                    p.Dispose();
                }
                catch
                {
                }
            }
        }

        //マウスダウンの処理
        private void imgThumbnail_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            //処理判定
            if (imgMain == null)
            {
                return;
            }

            //枠の中か
            if (e.X >= Frame_X && e.X <= Frame_X + Frame_W && e.Y >= Frame_Y && e.Y <= Frame_Y + Frame_H)
            {
                MovePara_PosDown = new Point(e.X, e.Y);           //中心
                MovePara_PosDownBox = new Point(Frame_X, Frame_Y);
                MovePara_Flag = true;  //移動中フラグ
            }
            else
            {//枠の外
                MovePara_PosDown = new Point(Frame_X + Frame_W / 2, Frame_Y + Frame_H / 2);           //枠の中心
                MovePara_PosDownBox = new Point(Frame_X, Frame_Y);
                MovePara_Flag = true;  //移動中フラグ
                imgThumbnail_MouseMove(sender, e);
            }
        }

        //マウスムーブの処理
        private void imgThumbnail_MouseMove(object sender, MouseEventArgs e)
        {
            //処理判定
            if (!IsBinding())
            {
                return;
            }
            // Reverses the formula from imgThumbnail_DisplayUpdate, then subtracts the drag. With
            // the numbers there, a box X of 40 gives origin -(40*860/172) = -200, and a 10 px drag
            // subtracts 50 more, giving -250.
            if (MovePara_Flag)
            {
                int _ThumbWidth = (int)(imgThumbnail.Width / imgThumbnail.GetMagnification);

                int originX = -(int)((MovePara_PosDownBox.X * (_ThumbWidth * imgMain.Target.GetMagnification)) / imgThumbnail.Width);
                int originY = -(int)((MovePara_PosDownBox.Y * (_ThumbWidth * imgMain.Target.GetMagnification)) / imgThumbnail.Width);
                int moveToX = (e.X - MovePara_PosDown.X);
                int moveToY = (e.Y - MovePara_PosDown.Y);
                originX -= (int)((moveToX * (_ThumbWidth * imgMain.Target.GetMagnification)) / imgThumbnail.Width);
                originY -= (int)((moveToY * (_ThumbWidth * imgMain.Target.GetMagnification)) / imgThumbnail.Width);
                // The new origin is applied directly and the target is repainted, which in turn
                // redraws the thumbnail frame.
                imgMain.Target.origin = new Point(originX, originY);
                //画面リフレッシュ
                imgMain.Target.Refresh();
            }
        }

        //マウスアップの処理
        private void imgThumbnail_MouseUp(object sender, MouseEventArgs e)
        {
            if (!SharedClass.verifyMouseButtons(e, MouseButtons.Left))
            {
                return;
            }
            // Ends the drag and repaints once more; MouseMove does nothing while the flag is
            // false.
            if (MovePara_Flag)
            {
                if (IsBinding())
                {
                    imgMain.Target.Refresh();
                }
                MovePara_Flag = false;
            }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // The thumbnail is placed from this control's coordinates, so it must follow the
            // toolbar when it moves.
            ThumbnailRefresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Re-pinning the height means the toolbar cannot grow taller than its tool strip.
            base.Height = toolImageBottom.Height;
            ThumbnailRefresh();
        }

        private void txtZoomScale_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            Keys keyData = e.KeyCode;
            // Masking with Keys.KeyCode drops modifiers, so Shift+Tab counts as Tab too. Marking
            // it as an input key stops focus navigation from swallowing it before KeyDown.
            if ((keyData & Keys.KeyCode) != Keys.Tab)
            {
                return;
            }

            e.IsInputKey = true;
        }

        private bool IsBinding()
        {
            // Bound means both the wrapper and its target exist; nearly every handler checks this
            // first.
            return (imgMain != null && imgMain.Target != null);
        }

        private System.ComponentModel.IContainer components;
        private Button btnMoveRight;
        private Button btnMoveLeft;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private System.Windows.Forms.Timer timerPushButton; 
              
        #endregion        

        #region コンポーネントデザイナー生成のコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private SetupImageWindow imgThumbnail;
        /// <summary>
        /// The step applied per timer tick, as {x, y}; set by the arrow buttons' MouseDown and
        /// cleared by MouseUp.
        /// </summary>
        private int[] tickval;
        /// <summary>
        /// Delay in ms before a held arrow button starts repeating.
        /// </summary>
        private int pushMargin;
        /// <summary>
        /// Repeat period in ms once holding has started.
        /// </summary>
        private int interval;
        private ToolStripButton btnDefaultCursor;
        private ToolStripButton btnHandCursor;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnFit;
        private ToolStripButton btnZoomIn;
        private ToolStripButton btnZoomOut;
        private ToolStripTextBox txtZoomScale;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnMove;
        private ToolStripButton btnThumbnail;
        private ToolStripLabel lblImageSize;
        private ToolStripLabel lblLocationInfo;
        /// <summary>
        /// Thumbnail point where the drag started, either the press point or the frame centre.
        /// </summary>
        private Point MovePara_PosDown;
        /// <summary>
        /// Frame's top-left corner at press time; MouseMove measures the drag relative to it.
        /// </summary>
        private Point MovePara_PosDownBox;

        /// <summary>
        /// True from a left press on the thumbnail until the left release.
        /// </summary>
        private bool MovePara_Flag = false;
        /// <summary>
        /// Frame_X..Frame_H are written during each thumbnail redraw and read by the thumbnail
        /// mouse handlers; they stay zero until the first redraw.
        /// </summary>
        private int Frame_X;
        private int Frame_Y;
        private int Frame_W;
        private int Frame_H;
        private Double SizeRate;

        private ToolStrip2 toolImageBottom;

        /// <summary>
        /// Overwritten in the constructor from the OS platform.
        /// </summary>
        private bool isXP = true;

        /// <summary>
        /// Every zoom, move and event hookup goes through this wrapper; its Target is the bound
        /// window or null.
        /// </summary>
        private ImageWindowWrapper imgMain;
        private bool m_moveMode = false;
        private bool m_thumbnailVisible = false;
        private bool m_HandMode;
        /// <summary>
        /// Set only around SetScaleText so Validated ignores that write.
        /// </summary>
        private bool m_suspend = false;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components owns the timer, so disposing it stops and releases timerPushButton.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        #region コード

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerPushButton = new System.Windows.Forms.Timer(this.components);
            this.imgThumbnail = new FZ_CustomControl.SetupImageWindow();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveLeft = new System.Windows.Forms.Button();
            this.btnMoveRight = new System.Windows.Forms.Button();
            this.btnDefaultCursor = new System.Windows.Forms.ToolStripButton();
            this.btnHandCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFit = new System.Windows.Forms.ToolStripButton();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.txtZoomScale = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMove = new System.Windows.Forms.ToolStripButton();
            this.btnThumbnail = new System.Windows.Forms.ToolStripButton();
            this.lblImageSize = new System.Windows.Forms.ToolStripLabel();
            this.lblLocationInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolImageBottom = new FZ_CustomControl.ToolStrip2();
            this.toolImageBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerPushButton
            // 
            this.timerPushButton.Tick += new System.EventHandler(this.timerPushButton_Tick);
            // 
            // imgThumbnail
            // 
            this.imgThumbnail.BackColor = System.Drawing.Color.Black;
            this.imgThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.imgThumbnail.CurrentCursorState = FZ_CustomControl.CursorState.Default;
            this.imgThumbnail.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgThumbnail.DrawColor = System.Drawing.Color.Green;
            this.imgThumbnail.DrawWidth = 2;
            this.imgThumbnail.FrameColor = System.Drawing.Color.LightBlue;
            this.imgThumbnail.FrameVisible = false;
            this.imgThumbnail.FrameWidth = ((uint)(2u));
            this.imgThumbnail.HandMode = false;
            this.imgThumbnail.IgnoreHandMode = false;
            this.imgThumbnail.Image = null;
            this.imgThumbnail.ImageGraphic = null;
            this.imgThumbnail.Location = new System.Drawing.Point(465, 317);
            this.imgThumbnail.magnification = 1D;
            this.imgThumbnail.Name = "imgThumbnail";
            this.imgThumbnail.origin = new System.Drawing.Point(0, 0);
            this.imgThumbnail.Size = new System.Drawing.Size(172, 129);
            this.imgThumbnail.subNo = 0;
            this.imgThumbnail.TabIndex = 10;
            this.imgThumbnail.throughDisp = false;
            this.imgThumbnail.TransparentBackground = true;
            this.imgThumbnail.unitNo = -1;
            this.imgThumbnail.ZoomPosX = 0;
            this.imgThumbnail.ZoomPosY = 0;
            this.imgThumbnail.ZoomRate = 100D;
            this.imgThumbnail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgThumbnail_MouseUp);
            this.imgThumbnail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgThumbnail_MouseMove);
            this.imgThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgThumbnail_MouseDown);
            this.imgThumbnail.DisplayUpdate += new System.EventHandler(this.imgThumbnail_DisplayUpdate);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnMoveDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnMoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.btnMoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.btnMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveDown.Image = global::FZ_CustomControl.Properties.Resources.MoveDown_32;
            this.btnMoveDown.Location = new System.Drawing.Point(270, 422);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(100, 24);
            this.btnMoveDown.TabIndex = 9;
            this.btnMoveDown.TabStop = false;
            this.btnMoveDown.UseVisualStyleBackColor = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            this.btnMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveDown_MouseDown);
            this.btnMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAny_MouseUp);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.BackColor = System.Drawing.SystemColors.Control;
            this.btnMoveUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnMoveUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.btnMoveUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.btnMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveUp.Image = global::FZ_CustomControl.Properties.Resources.MoveUp_32;
            this.btnMoveUp.Location = new System.Drawing.Point(270, 3);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(100, 24);
            this.btnMoveUp.TabIndex = 7;
            this.btnMoveUp.TabStop = false;
            this.btnMoveUp.UseVisualStyleBackColor = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            this.btnMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveUp_MouseDown);
            this.btnMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAny_MouseUp);
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.BackColor = System.Drawing.SystemColors.Control;
            this.btnMoveLeft.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnMoveLeft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.btnMoveLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.btnMoveLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveLeft.Image = global::FZ_CustomControl.Properties.Resources.MoveLeft_32;
            this.btnMoveLeft.Location = new System.Drawing.Point(3, 174);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.Size = new System.Drawing.Size(24, 100);
            this.btnMoveLeft.TabIndex = 6;
            this.btnMoveLeft.TabStop = false;
            this.btnMoveLeft.UseVisualStyleBackColor = false;
            this.btnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            this.btnMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveLeft_MouseDown);
            this.btnMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAny_MouseUp);
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.BackColor = System.Drawing.SystemColors.Control;
            this.btnMoveRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.btnMoveRight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(188)))), ((int)(((byte)(235)))));
            this.btnMoveRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(215)))), ((int)(((byte)(243)))));
            this.btnMoveRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveRight.Image = global::FZ_CustomControl.Properties.Resources.MoveRight_32;
            this.btnMoveRight.Location = new System.Drawing.Point(613, 174);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.Size = new System.Drawing.Size(24, 100);
            this.btnMoveRight.TabIndex = 5;
            this.btnMoveRight.TabStop = false;
            this.btnMoveRight.UseVisualStyleBackColor = false;
            this.btnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            this.btnMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMoveRight_MouseDown);
            this.btnMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAny_MouseUp);
            // 
            // btnDefaultCursor
            // 
            this.btnDefaultCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDefaultCursor.Image = global::FZ_CustomControl.Properties.Resources.DefaultCursorDisabled;
            this.btnDefaultCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDefaultCursor.Name = "btnDefaultCursor";
            this.btnDefaultCursor.Size = new System.Drawing.Size(28, 28);
            this.btnDefaultCursor.Text = "btnDefaultCursor";
            this.btnDefaultCursor.Click += new System.EventHandler(this.btnDefaultCursor_Click);
            // 
            // btnHandCursor
            // 
            this.btnHandCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHandCursor.Image = global::FZ_CustomControl.Properties.Resources.HandCursorDisabled;
            this.btnHandCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHandCursor.Name = "btnHandCursor";
            this.btnHandCursor.Size = new System.Drawing.Size(28, 28);
            this.btnHandCursor.Text = "btnHandCursor";
            this.btnHandCursor.Click += new System.EventHandler(this.btnHandCursor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // btnFit
            // 
            this.btnFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFit.Image = global::FZ_CustomControl.Properties.Resources.ZoomFit_32;
            this.btnFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFit.Name = "btnFit";
            this.btnFit.Size = new System.Drawing.Size(28, 28);
            this.btnFit.Text = "btnFit";
            this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomIn.Image = global::FZ_CustomControl.Properties.Resources.ZoomIn_32;
            this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(28, 28);
            this.btnZoomIn.Text = "btnZoomIn";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOut.Image = global::FZ_CustomControl.Properties.Resources.ZoomOut_32;
            this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(28, 28);
            this.btnZoomOut.Text = "btnZoomOut";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // txtZoomScale
            // 
            this.txtZoomScale.MaxLength = 100;
            this.txtZoomScale.Name = "txtZoomScale";
            this.txtZoomScale.ShortcutsEnabled = false;
            this.txtZoomScale.Size = new System.Drawing.Size(70, 31);
            this.txtZoomScale.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtZoomScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZoomScale_KeyDown);
            this.txtZoomScale.Validating += new System.ComponentModel.CancelEventHandler(this.txtZoomScale_Validating);
            this.txtZoomScale.Validated += new System.EventHandler(this.txtZoomScale_Validated);
            this.txtZoomScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZoomScale_KeyPress);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(17, 28);
            this.toolStripLabel1.Text = "%";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // btnMove
            // 
            this.btnMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMove.Image = global::FZ_CustomControl.Properties.Resources.Move_32;
            this.btnMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(28, 28);
            this.btnMove.Text = "btnMove";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnThumbnail
            // 
            this.btnThumbnail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnThumbnail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnThumbnail.Image = global::FZ_CustomControl.Properties.Resources.ThumbnailOff;
            this.btnThumbnail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnThumbnail.Name = "btnThumbnail";
            this.btnThumbnail.Size = new System.Drawing.Size(28, 28);
            this.btnThumbnail.Text = "toolStripButton1";
            this.btnThumbnail.Click += new System.EventHandler(this.btnThumbnail_Click);
            // 
            // lblImageSize
            // 
            this.lblImageSize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblImageSize.Name = "lblImageSize";
            this.lblImageSize.Size = new System.Drawing.Size(13, 28);
            this.lblImageSize.Text = "  ";
            // 
            // lblLocationInfo
            // 
            this.lblLocationInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblLocationInfo.Name = "lblLocationInfo";
            this.lblLocationInfo.Size = new System.Drawing.Size(13, 28);
            this.lblLocationInfo.Text = "  ";
            // 
            // toolImageBottom
            // 
            this.toolImageBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolImageBottom.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolImageBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDefaultCursor,
            this.btnHandCursor,
            this.toolStripSeparator2,
            this.btnFit,
            this.btnZoomIn,
            this.btnZoomOut,
            this.txtZoomScale,
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.btnMove,
            this.btnThumbnail,
            this.lblImageSize,
            this.lblLocationInfo});
            this.toolImageBottom.Location = new System.Drawing.Point(0, 0);
            this.toolImageBottom.Name = "toolImageBottom";
            this.toolImageBottom.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolImageBottom.Size = new System.Drawing.Size(640, 31);
            this.toolImageBottom.TabIndex = 3;
            this.toolImageBottom.Text = "toolImageBottom";
            // 
            // SetupImageWindowToolStrip
            // 
            this.Controls.Add(this.toolImageBottom);
            this.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Size = new System.Drawing.Size(640, 31);
            this.toolImageBottom.ResumeLayout(false);
            this.toolImageBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion        

        #endregion
    }
}

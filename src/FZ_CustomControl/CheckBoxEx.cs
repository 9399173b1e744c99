using System;
using System.Drawing;
using System.Windows.Forms;

namespace FZ_CustomControl
{
	/// <summary>
	/// A control to select multiple options in a single dialog box by checking on/off the data.
	/// </summary>
	public class CheckBoxEx : CheckBox
	{
		#region "Definitions"
		/// <summary>
		/// The message that occurs by pressing the right mouse button.
		/// </summary>
		private const int WM_CONTEXTMENU = 0x0007B;
		#endregion
		#region "Member Variables"

        private int unitNo = -1;
        private string dataIdent = "";
        private int ON_VAL = 1;
        private int OFF_VAL = 0;
        private DATATYPE dataType;
        private System.Windows.Forms.ContextMenu menu;
        private UnitDataMenuItem menuDataIdent;
        private FZ_FormBase.FZ_FormBase parentForm;
        private System.ComponentModel.IContainer components;
        private bool StopValueChangeEvent = true;
        private string textIdent = "";
        private SetupImageWindow refreshwindow;
		/// <summary>
		/// Stores the control's default color.
		/// </summary>
		private Color defaultColor;
		/// <summary>
		/// The flag to pad a zero to the slot number of data when checking whether it's editable or not.
		/// </summary>
		public bool ZeroPaddingIgnored = false;
		/// <summary>
		/// Runs the initial content (loading from SetupFusion) when an instance of this class is created.<br>
		/// </br>
		/// If activating the same control to which an initial content has been loaded, detects the replicated condition by using it as a flag.
		/// </summary>
		/// <remarks>
		/// This is necessary to solve the inconvenience which loads the initial value of a parameter to the control at the same time as you create a sheet.
		/// (When getting the data for the setup screen, doing the same thing takes time if createing a check box by selecting parameter options during check inspection setup.)
		/// </remarks>
		private int runOnce = 0;
		#endregion
		#region "Dispose"

        /// <summary> 
        /// Release all resources that CheckBox is using.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so it is disposed only when a subclass
            // sets it. The context menu made in the constructor is always disposed.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.menu.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion 
		#region "Initializer"
        /// <summary>
        /// This method is required to support CheckBox - do not modify the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 10F, System.Drawing.FontStyle.Regular);
        }
		#endregion 
		#region "Constructor"

		/// <summary>
		/// Constructor
		/// </summary>
        public CheckBoxEx()
        {
			this.StopValueChangeEvent = true;
            InitializeComponent();
            
            // Set the context menu.
            this.menu = new ContextMenu();
            this.menu.Popup += menu_Popup;

            // The same item instance is re-added on each popup after Clear, so its Click handler
            // is attached only once.
            this.menuDataIdent = new UnitDataMenuItem();
            this.menuDataIdent.Enabled = true;
            this.menuDataIdent.Click += menuDataIdent_Click;
            this.menu.MenuItems.Add(this.menuDataIdent);

            ContextMenu = menu;
        }

		/// <summary>
		/// (Event handler) Displays the context menu.
		/// <para>Note that it is impossible to display the context menu manually, since it is notified as a parent control.</para>
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">The event data.</param>
        void menu_Popup(object sender, EventArgs e)
        {
            // The menu is rebuilt on every popup. With no listed parameter name and Shift not
            // held, it stays empty.
            this.menu.MenuItems.Clear();

			string currentWindowName = FZInterface.GetListedParameterName( this.parentForm, this.menuDataIdent.DataIdent );
			if ( !string.IsNullOrEmpty( currentWindowName ) )
			{
				int operationDisabled = FZInterface.GetOperationDisabled( this.parentForm );
				// Bit 4 of the operation-disabled flags greys out the jump item. The item's
				// Enabled state is only updated when a parameter name was found.
				if ( (operationDisabled & 4) == 4 )
				{
					this.menuDataIdent.Enabled = false;
				}
				else
				{
					this.menuDataIdent.Enabled = true;
				}
			}

			// Holding Shift on a form that passes verifyFusionForm also lists DataType and
			// DataIdent as extra menu lines.
			if ( SharedClass.verifyFusionForm() && ( ModifierKeys & Keys.Shift ) == Keys.Shift )
			{
				if ( string.IsNullOrEmpty( currentWindowName ) )
				{
					this.menu.MenuItems.Add( string.Format( "DataType : {0}", this.DataType.ToString() ) );
					this.menu.MenuItems.Add( string.Format( "DataIdent : {0}", this.menuDataIdent.DataIdent ) );
				}
				else
				{
					this.menuDataIdent.Text = currentWindowName;
					this.menu.MenuItems.Add( this.menuDataIdent );
					this.menu.MenuItems.Add( string.Format( "DataType : {0}", this.DataType.ToString() ) );
					this.menu.MenuItems.Add( string.Format( "DataIdent : {0}", this.menuDataIdent.DataIdent ) );
				}
			}
			else
			{
				if ( !string.IsNullOrEmpty( currentWindowName ) )
				{
					this.menuDataIdent.Text = currentWindowName;
					this.menu.MenuItems.Add( this.menuDataIdent );
				}
			}
        }
		/// <summary>
		/// (Event handler) Opens a list of parameters that can be modified.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">The event data.</param>
        void menuDataIdent_Click(object sender, EventArgs e)
        {
            // The jump uses this control's dataIdent, not the copy held by the menu item.
            FZInterface.JumpToParameterList(this.parentForm, this.dataType, this.dataIdent);
        }
		#endregion 
		#region "Properties"
		/// <summary>
		/// Specifies the image window to refresh.
		/// </summary>
		public SetupImageWindow RefreshWindow
		{
			get
			{
				return this.refreshwindow;
			}
			set
			{
				this.refreshwindow = value;
			}
		}
		/// <summary>
		/// Sets the data type of the object you want to control.
		/// </summary>
		public virtual DATATYPE DataType
		{
			get
			{
				return this.dataType;
			}
			set
			{
				this.dataType = value;
			}
		}
		/// <summary>
		/// Sets the data value considered as the On state.
		/// </summary>
		public int ValueOn
        {
            set
			{
				this.ON_VAL = value;
			}
			get
			{
                return this.ON_VAL;
			}
		}

		/// <summary>
		/// Sets the data value considered as the Off state.
		/// </summary>
		public int ValueOff
        {
            set
			{
				this.OFF_VAL = value;
			}
			get
			{
                return this.OFF_VAL;
			}
		}

		/// <summary>
		/// Returns the value of control
		/// </summary>
		public int Value
		{
			get
			{
				if(this.Checked)
				{
					return this.ON_VAL;
				}
				else
				{
                    return this.OFF_VAL;
				}
			}
		}

		/// <summary>
		/// Specifies a unit number for the control
		/// </summary>
		public virtual int UnitNo
		{
			set
			{
                this.unitNo=value;
			}
			get
			{
				return this.unitNo;
			}
		}

		/// <summary>
		/// Specifies a data identifier for the control
		/// </summary>
		public virtual string DataIdent
		{
			set
			{
                this.dataIdent = value;
				if(SharedClass.DesignMode())
				{
					return;
				}

				// Writes stay off while the new identifier is read, so loading it never writes
				// back. The previous flag is restored afterwards.
				bool restoreValue = this.StopValueChangeEvent;
				this.StopValueChangeEvent = true;
				try
				{
					GetDataProc();
				}
				catch
				{
					// Not recorded because the error appears when it's associated to a control that is used only to set a parameter, instead of signalling an error
				}
				finally
				{
					// Also after a failed read, the menu item takes the new identifier, which
					// menu_Popup uses for its lookup.
					this.menuDataIdent.DataIdent = this.dataIdent;
					this.StopValueChangeEvent = restoreValue;
				}
				
			}
			get
			{
                return this.dataIdent;
			}
		}
		/// <summary>
		/// Specifies the string preset for the control.
		/// </summary>
		public virtual string TextIdent
		{
			set
			{
				this.textIdent = value;
			}
			get
			{
				return this.textIdent;
			}
		}
		#endregion 
		#region "Common Method"

		/// <summary>
		/// Retrieves control values, checks permissions for editing, and refreshes display mode.
		/// </summary>
        protected void GetDataProc()
		{
			if ( this.dataType == DATATYPE.UnitData )
			{
				int data = -1;
				data = this.GetData( data );
                // If the value read equals neither OFF_VAL nor ON_VAL, Checked is left unchanged.
                // If ValueOn equals ValueOff, the OFF branch always wins.
                if (data == this.OFF_VAL)
                {
                    this.Checked = false;
                }
                else if (data == this.ON_VAL)
				{
                    this.Checked = true;
				}

            }
            this.RefreshStateBackColor();
			this.RefreshDefaultBackColor(false);
		}
		/// <summary>
		/// Retrieves a control value, and refreshes the display mode.
		/// </summary>
		private void RestoreDataProc()
		{
			if ( this.dataType == DATATYPE.UnitData )
			{
				int data = 0;
				data = this.GetData( data );
                if (data == this.OFF_VAL)
                {
                    this.Checked = false;
                }
                else if (data == this.ON_VAL)
                {
                    this.Checked = true;
                }
            }
			this.RefreshStateBackColor();
			this.RefreshDefaultBackColor(false);
		}

		/// <summary>
		/// Updates the acquired control values.
		/// </summary>
		public void UpdateTargetData()
		{
			try
			{
				// On the first call, writes are suppressed during the read and enabled afterwards,
				// also when the read fails. Later calls keep the current flag. If writes are enabled,
				// a changed state goes through OnCheckStateChanged.
				if ( this.runOnce == 0 )
				{
					this.StopValueChangeEvent = true;
					try
					{
						this.GetDataProc();
					}
					finally
					{
						this.StopValueChangeEvent = false;
					}
					this.runOnce = 1;
				}
				else
				{
					this.GetDataProc();
				}
			}
			catch
			{
				// Not recorded because the error appears when it's associated to a control that is used only to set a parameter, instead of signalling an error
			}
		}
        #endregion
		#region "Common Process"
		/// <summary>
		/// Checks whether this control is editable by the current login user and whether a parameter is allocated to this control, then sets the background color and displays a message to warn the user about the status.
		/// </summary>
		private void RefreshStateBackColor()
		{
			// Skips if a login user authorization is not required for the current form
			if ( SharedClass.verifyFusionForm() )
			{
				// Non-editable gives Gold and disabled. Editable and assigned gives Cyan.
				// Otherwise, or on forms that fail verifyFusionForm, the default colour is kept.
				if ( this.IsEditableParameter() )
				{
					if ( this.defaultColor == Color.Gold )
					{
						// Clear Gold before setting Enabled to true. OnEnabledChanged turns the
						// control off again while defaultColor is still Gold, so the reverse order
						// would leave it disabled.
						this.defaultColor = Color.Empty;
						this.Enabled = true;
					}

					if ( this.IsVariableAssigned() )
					{
						this.defaultColor = Color.Cyan;
					}
					else
					{
						this.defaultColor = Color.Empty;
					}

				}
				else
				{
					this.defaultColor = Color.Gold;
					this.Enabled = false;
				}
			}
			else
			{
				this.defaultColor = Color.Empty;
			}
		}

		/// <summary>
		/// Refreshes a control in the initial state.
		/// </summary>
		/// <param name="bError">Whether the control state is an error.</param>
		private void RefreshDefaultBackColor(bool bError)
		{
			// Red shows a failed write. Any other call shows the state colour from
			// RefreshStateBackColor.
			if ( bError )
			{
				this.BackColor = Color.Red;
			}
			else
			{
				this.BackColor = this.defaultColor;
			}

			this.Invalidate();
		}
		/// <summary>
		/// Checks whether the selected parameter of the handling object is modifiable.
		/// </summary>
		/// <returns><c>true</c> if the parameter is modifiable, <c>false</c> otherwise.</returns>
		protected bool IsEditableParameter()
		{
			bool editable = false;
			if ( this.ZeroPaddingIgnored )
			{
				// dataIdent is passed by ref on this path, so the call may rewrite this control's
				// identifier.
				editable = FZInterface.IsEditableParameter( this.parentForm, this.dataType, ref this.dataIdent, this.ZeroPaddingIgnored );
			}
			else
			{
				editable = FZInterface.IsEditableParameter( this.parentForm, this.dataType, this.dataIdent );
			}
			return editable;
		}
		/// <summary>
		/// Checks whether the procedure is assigned to the selected parameter of the control.
		/// </summary>
		/// <returns><c>true</c> if the procedure is assigned, <c>false</c> otherwise.</returns>
		protected bool IsVariableAssigned()
		{
			bool assigned = false;
			if ( this.ZeroPaddingIgnored )
			{
				assigned = FZInterface.IsVariableAssigned( this.parentForm, this.dataType, this.dataIdent, this.ZeroPaddingIgnored );
			}
			else
			{
				assigned = FZInterface.IsVariableAssigned( this.parentForm, this.dataType, this.dataIdent );
			}
			return assigned;
		}
		#endregion 

		#region "Event Handlers"

		/// <summary>
		/// Event handler to change the mode of an acquired control value.
		/// </summary>
		/// <param name="e">Event data (not used).</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Gold marks a parameter the current user may not edit. Any attempt to enable the
            // control is undone until RefreshStateBackColor has cleared Gold.
            if ((this.Enabled) && (this.defaultColor == Color.Gold))
            {
                this.Enabled = false;
            }

            this.RefreshDefaultBackColor(false);
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Event handler to change the mode of a control value.
        /// </summary>
        /// <param name="e">Event data (not used).</param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
        }

        /// <summary>
        /// Event handler to change the mode of a control value.
		/// </summary>
		/// <param name="e">Event data (not used).</param>
        protected override void OnCheckStateChanged(EventArgs e)
        {
			// While StopValueChangeEvent is true, nothing is written and base.OnCheckStateChanged
			// is not called, so CheckStateChanged subscribers hear nothing during programmatic
			// loads. The flag starts as true, so no write happens before ParentForm_Load or the
			// first UpdateTargetData clears it.
			if(!StopValueChangeEvent)
			{
				int returnValue = 0;
                if (CheckState == CheckState.Checked)
                {
                    returnValue = TrySetData(ON_VAL);
                }
                else if (CheckState == CheckState.Unchecked)
                {
                    returnValue = TrySetData(OFF_VAL);
                }

				// A nonzero return from TrySetData means the write failed. The stored value is
				// read back and the background turns red. The Indeterminate state leaves
				// returnValue at 0, so it takes the success path.
				if(returnValue != 0)
				{
					// If an error occurs while setting a parameter, revert the modified value and inform the user of the error out of context
					bool restoreValue = this.StopValueChangeEvent;	// Refreshing a screen in "action Check" by pressing a selected-state type CheckBoxEx will alter the behavior of OnClick
					this.StopValueChangeEvent = true;
					try
					{
						RestoreDataProc();
						RefreshDefaultBackColor(true);
					}
					catch
					{
						// Not recorded because the error appears when it's associated to a control that is used only to set a parameter, instead of signalling an error
					}
					finally
					{
						this.StopValueChangeEvent = restoreValue;
					}
				}
				else
				{
					bool restoreValue = this.StopValueChangeEvent;	// Refreshing a screen in "action Check" by pressing a selected-state type CheckBoxEx will alter the behavior of OnClick
					this.StopValueChangeEvent = true;
					
					try
					{
						// Update the screen if the operation is normally completed
						GetDataProc();
						RefreshDefaultBackColor(false);
					}
					catch
					{
						// Not recorded because the error appears when it's associated to a control that is used only to set a parameter, instead of signalling an error
					}
					finally
					{
						this.StopValueChangeEvent = restoreValue;
					}
				}
				base.OnCheckStateChanged(e);
			}
        }
		/// <summary>
		/// Event that fires when the parent control changes.<br />
		/// Acquires the parent form.
		/// </summary>
		/// <param name="e">Event data (not used).</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			GetParentForm();
		}

		/// <summary>
		/// Filters processing of windows messages from the operating system.
		/// <para>WM_CONTEXTMENU: notification when the user clicks the right mouse button in a window.</para>
		/// </summary>
		/// <param name="m">The Windows Message to process</param>
        protected override void WndProc(ref Message m)
        {
			// prevent the context menu from appearing at a wrong position when the right mouse button is pressed too quickly
			if (m.Msg == WM_CONTEXTMENU)
			{
				// Before the handle exists or while the control is hidden, the message is consumed
				// with a zero result, so no menu is shown.
				if ((!IsHandleCreated) || (Visible == false))
				{
					m.Result = IntPtr.Zero;
					return;
				}
			}

            base.WndProc(ref m);
        }

		/// <summary>
		/// Common Process<br />
		/// Checks whether a login user is authorized to edit the control and sets an initial value of the control.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">The event data.</param>
		protected virtual void ParentForm_Load(object sender, EventArgs e)
		{
			try
			{
                this.Text = this.GetText(this.Text);

				// Forms that are not ProcItemForm get writes suppressed first. On a Fusion form
				// they are enabled without a read. A ProcItemForm on a Fusion form leaves the flag
				// as it was.
				ProcItemForm.ProcItemForm procItemForm = this.parentForm as ProcItemForm.ProcItemForm;
				if(procItemForm == null)
				{
					this.StopValueChangeEvent = true;
				}

				if ( SharedClass.verifyFusionForm() )
				{
					if(procItemForm == null)
					{
						this.StopValueChangeEvent = false;
					}
				}
				else
				{
					// Forms that fail verifyFusionForm read the value here and then enable writes,
					// also when the read fails. A failed read does not stop the form's other Load
					// handlers.
					try
					{
						this.GetDataProc();
					}
					catch
					{
						// Not recorded because the error appears when it's associated to a control that is used only to set a parameter, instead of signalling an error
					}
					finally
					{
						this.StopValueChangeEvent = false;
					}
				}
				this.RefreshStateBackColor();
				this.RefreshDefaultBackColor(false);
				this.BackColor = this.defaultColor;
				this.Update();
			}
			catch ( OutOfMemoryException exception )
			{
				SharedClass.ExceptionOutOfMemory( exception );
			}
		}
		# endregion

		#region "Common Variable Access Method"
		/// <summary>
		/// Refreshes an image window.
		/// </summary>
		private void RefreshImageWindow()
		{
			if ( null != this.refreshwindow )
			{
				this.refreshwindow.Refresh();
			}
		}
		/// <summary>
		/// Sets data of the integer type.
		/// </summary>
		/// <param name="data">Integer that contains data to be set.</param>
        protected void SetData(int data)
		{
			FZInterface.SetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
			// Every write also repaints RefreshWindow when one is set. Reads do not.
			RefreshImageWindow();
		}
		/// <summary>
		/// Sets data of the integer type and returns TRUE or FALSE.
		/// </summary>
		/// <param name="data">Integer that contains data to be set.</param>
		/// <returns>ERROR_CODE</returns>
		protected int TrySetData( int data )
		{
			int iRetCode = FZInterface.TrySetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
			RefreshImageWindow();
			return iRetCode;
		}
		/// <summary>
		/// Sets data of the real number type.
		/// </summary>
		/// <param name="data">Double that contains data to be set.</param>
		protected void SetData( double data )
		{
			FZInterface.SetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
			RefreshImageWindow();
		}
		/// <summary>
		/// Sets data of the string type.
		/// </summary>
		/// <param name="data">String that contains data to be set.</param>
        protected void SetData(string data)
		{
			FZInterface.SetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
			RefreshImageWindow();
		}
		/// <summary>
		/// Reads an integer type value of the variable.
		/// </summary>
		/// <param name="data">Integer that contains data to be read.</param>
		/// <returns>Integer value that varies depending on the presence or absence of an error.</returns>
        protected int GetData(int data)
		{
			return FZInterface.GetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
		}
		/// <summary>
		/// Reads a real number type value of the variable.
		/// </summary>
		/// <param name="data">Double that contains data to be read.</param>
		/// <returns>Double value that varies depending on the presence or absence of an error.</returns>
		protected double GetData( double data )
		{
			return FZInterface.GetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
		}
		/// <summary>
		/// Reads a string type value of the variable.
		/// </summary>
		/// <param name="data">String that contains data to be read.</param>
		/// <returns>String value that varies depending on the presence or absence of an error.</returns>
        protected string GetData(string data)
		{
			return FZInterface.GetData( this.parentForm, this.dataType, this.unitNo, this.dataIdent, data );
		}
		/// <summary>
		/// Reads figure information from the image processing setting.
		/// </summary>
		/// <param name="figureNo">Number of a figure to acquire.</param>
		/// <param name="figure">Integer that contains figure information (initial value).</param>
		protected void SetFigure(int figureNo, ref int[] figure)
		{
			FZInterface.SetFigure( this.parentForm, this.dataType, this.unitNo, figureNo, ref figure );
			RefreshImageWindow();
		}
		/// <summary>
		/// Stores figure information in the image processing setting.
		/// </summary>
		/// <param name="figureNo">Number of a figure to acquire.</param>
		/// <param name="type">Details of acquired figure info.</param>
		/// <param name="figure">Array that contains figure information (type = 0: figure kind only, type = 1: whole info).</param>
		protected void GetFigure(int figureNo, int type, ref int[] figure)
		{
			FZInterface.GetFigure( this.parentForm, this.dataType, this.unitNo, figureNo, ref type, ref figure );
		}
		/// <summary>
		/// Specifies a Unit identifier, and acquires its unit title used in <see cref="SetupFusion" />.<br />
		/// The exception will be thrown when calling with an invalid unit number: ProcUnitNotFound.
		/// </summary>
		/// <param name="unitno">Unit index.</param>
		/// <returns>Unit title.</returns>
		/// <exception cref="System.Runtime.InteropServices.ExternalException">Error Occurred: ProcUnitNotFound.</exception>
        protected string GetUnitIdent(int unitno)
		{
			return FZInterface.GetUnitIdent( this.parentForm, unitno );
		}
		/// <summary>
		/// Specifies a Unit identifier, and acquires its unit title used in <see cref="SetupFusion" />.<br />
		/// The exception will be thrown when calling with an invalid unit number: ProcUnitNotFound.
		/// </summary>
		/// <param name="unitno">Unit index.</param>
		/// <returns>Unit title.</returns>
		/// <exception cref="System.Runtime.InteropServices.ExternalException">Error Occurred: ProcUnitNotFound.</exception>
        protected string GetUnitTitle(int unitno)
		{
			return FZInterface.GetUnitTitle( this.parentForm, unitno );
		}
		/// <summary>
		/// Acquires a unit title list used in <see cref="SetupFusion" />.
		/// </summary>
		/// <param name="itemKind">Unit kind.</param>
		/// <param name="itemTitle">A list of unit titles.</param>
		/// <param name="itemIdent">A list of unit identifiers.</param>
		/// <returns>The number of units</returns>
        protected int GetUnitList(int itemKind, ref System.Collections.ArrayList itemTitle, ref System.Collections.ArrayList itemIdent)
		{
			return FZInterface.GetUnitList( this.parentForm, itemKind, ref itemTitle, ref itemIdent );
		}

		/// <summary>
		/// Derives a display string from a current property and a string preset by holding the control.
		/// </summary>
        /// <param name="text">Current property string</param>
		/// <returns>Display string</returns>
        protected string GetText(string text)
		{
			return FZInterface.GetText( this.parentForm, this.textIdent, text );
		}

		/// <summary>
		/// Derives a display string from a specified string preset and a current property, and sets the field.
		/// </summary>
		/// <param name="textident">Specified string preset.</param>
		/// <param name="text">Current property string.</param>
		/// <returns>Display string.</returns>
		protected string GetText( string textident, string text )
		{
			return FZInterface.GetText( this.parentForm, textident, text );
		}
		#endregion

		#region "Event Procedure"
		/// <summary>
		/// Event procedure when re-defining this control.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">The event data.</param>
		private void GetParentForm( object sender, EventArgs e )
		{
			GetParentForm();
		}
		#endregion

		#region "privateメソッド"
		/// <summary>
		/// Acquires the parent form.
		/// </summary>
		private void GetParentForm()
		{
			// Acquires a form at the topmost level, which will function as an event acceptance source.
			Control ctrlSearch = this.Parent;

			// The Load handler is attached only once, while no FZ_FormBase has been found. The
			// walk stops at the first FZ_FormBase ancestor.
			if ( this.parentForm == null )
			{
				while ( ctrlSearch != null )
				{
					parentForm = ctrlSearch as FZ_FormBase.FZ_FormBase;

					if ( parentForm != null )
					{
                        parentForm.Load += new EventHandler(ParentForm_Load);
						break;
					}

					ctrlSearch = ctrlSearch.Parent;
				}
			}

			// If the form is not acquired, register the ParentChanged event.
			ctrlSearch = this.Parent;

			// If no form was found, every ancestor gets one ParentChanged hook, so the search runs
			// again when the chain is later attached to a form.
			if ( this.parentForm == null )
			{
				while ( ctrlSearch != null )
				{
					ctrlSearch.ParentChanged -= new EventHandler( this.GetParentForm );
					ctrlSearch.ParentChanged += new EventHandler( this.GetParentForm );
					ctrlSearch = ctrlSearch.Parent;
				}
			}
		}
		#endregion

    }
}

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FZ_CustomControl;
using Xunit;

public class CheckBoxExTests
{
	/// <summary>
	/// GetData returns the default -1 when nothing is registered under ident, and throws for a
	/// set-only parameter that still holds null.
	/// </summary>
	private static int Stored(string ident)
	{
		return FZInterface.GetData(null, DATATYPE.UnitData, 0, ident, -1);
	}

	[Fact]
	public void LoadShowsStoredValueOnDataIdentUpdateAndFormLoad()
	{
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "LoadParam", 1, "", true, false);
		using (var host = new Host())
		{
			// Setting DataIdent alone, before the form is shown, is expected to load the stored 1.
			host.Box.DataIdent = "LoadParam";
			Assert.True(host.Box.Checked);

			// SetData changes only the store; the box should follow only after UpdateTargetData.
			FZInterface.SetData(null, DATATYPE.UnitData, 0, "LoadParam", 0);
			host.Box.UpdateTargetData();
			Assert.False(host.Box.Checked);

			// Neither ValueOn nor ValueOff: the box stays as it is.
			FZInterface.SetData(null, DATATYPE.UnitData, 0, "LoadParam", 7);
			host.Box.UpdateTargetData();
			Assert.False(host.Box.Checked);

			FZInterface.SetData(null, DATATYPE.UnitData, 0, "LoadParam", 1);
			// Show raises the form's Load, which ControlBase hooks, and the box is expected to
			// reload 1.
			host.Show();
			Assert.True(host.Box.Checked);
		}
	}

	[Fact]
	public void UserClickWritesValueOnAndValueOffAndRepaintsTheWindow()
	{
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "WriteParam", 5, "", true, false);
		using (var host = new Host())
		{
			// The stored 5 equals ValueOn, so the box starts checked: the first click should write
			// 2 and the second 5.
			host.Box.ValueOn = 5;
			host.Box.ValueOff = 2;
			host.Box.DataIdent = "WriteParam";
			host.Show();
			int repaints = 0;
			// The handler is added after Show, so it counts only repaints that follow the click.
			host.Window.DisplayUpdate += delegate { repaints++; };

			Host.Raise(host.Box, "OnClick", EventArgs.Empty);
			Host.Pump();
			Assert.False(host.Box.Checked);
			Assert.Equal(2, Stored("WriteParam"));
			Assert.True(repaints > 0);

			Host.Raise(host.Box, "OnClick", EventArgs.Empty);
			Assert.Equal(5, Stored("WriteParam"));
		}
	}

	[Fact]
	public void WriteRulesFailedWriteRevertsRedValueOnEqualToValueOffUnchecksAndFailedReadsLeaveWritesOn()
	{
		// Editable false makes TrySetData return 1, so SetData on it throws ExternalException.
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "ReadOnlyParam", 1, "", false, false);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "SameParam", 3, "", true, false);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "NextParam", 0, "", true, false);
		// Set-only parameters: with no value, reading them throws.
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "SetOnlyParam", null, "", true, false);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "SetOnlyParam2", null, "", true, false);
		using (var host = new Host())
		{
			// The read fails on the form's Load, then on the first UpdateTargetData; clicks still write.
			// A box loaded after it on the same form still loads and writes.
			var next = new CheckBoxEx { UnitNo = 0, DataIdent = "NextParam" };
			host.Box.DataIdent = "SetOnlyParam";
			host.Form.Controls.Add(next);
			host.Show();
			Host.Raise(host.Box, "OnClick", EventArgs.Empty);
			Assert.Equal(1, Stored("SetOnlyParam"));
			Host.Raise(next, "OnClick", EventArgs.Empty);
			Assert.Equal(1, Stored("NextParam"));

			host.Box.DataIdent = "SetOnlyParam2";
			host.Box.UpdateTargetData();
			Host.Raise(host.Box, "OnClick", EventArgs.Empty);
			// The failed reload changes nothing, so the box is still checked from the first click,
			// and this click is expected to store ValueOff.
			Assert.Equal(0, Stored("SetOnlyParam2"));
		}
		using (var host = new Host())
		{
			host.Box.DataIdent = "ReadOnlyParam";
			host.Show();
			Host.Raise(host.Box, "OnClick", EventArgs.Empty);
			Assert.True(host.Box.Checked);
			Assert.Equal(Color.Red, host.Box.BackColor);
			// The refused write leaves the stored 1, and the box is expected to revert to checked
			// and turn red.
			Assert.Equal(1, Stored("ReadOnlyParam"));

			host.Box.ValueOn = 3;
			host.Box.ValueOff = 3;
			host.Box.DataIdent = "SameParam";
			// With ValueOn equal to ValueOff, the stored 3 matches both, and the box is expected
			// to be unchecked.
			Assert.False(host.Box.Checked);
		}
	}

	[Fact]
	public void PermissionColoursGoldDisablesCyanForAssignedAndZeroPaddingIgnored()
	{
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "LockedParam", 1, "", false, false);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "Slot007", 1, "", true, true);
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "PlainParam", 1, "", true, false);
		// verifyFusionForm returns this flag, which switches the permission colours on.
		SharedClass.FusionForm = true;
		try
		{
			using (var host = new Host().Show())
			{
				host.Box.DataIdent = "LockedParam";
				Assert.Equal(Color.Gold, host.Box.BackColor);
				Assert.False(host.Box.Enabled);
				host.Box.Enabled = true;
				Assert.False(host.Box.Enabled);

				host.Box.ZeroPaddingIgnored = true;
				// WithoutZeroPadding turns "Slot007" into "Slot7", so the two match, and
				// IsEditableParameter hands back the stored "Slot007".
				host.Box.DataIdent = "Slot7";
				Assert.Equal("Slot007", host.Box.DataIdent);
				// Slot007 was registered with variableAssigned true, hence cyan.
				Assert.Equal(Color.Cyan, host.Box.BackColor);
				Assert.True(host.Box.Enabled);

				host.Box.DataIdent = "PlainParam";
				Assert.Equal(host.Form.BackColor, host.Box.BackColor);
			}
		}
		finally
		{
			SharedClass.FusionForm = false;
		}
	}

	[Fact]
	public void ContextMenuShowsListedNameJumpsToListAndGreysOnBitFour()
	{
		FZInterface.AddParameter(DATATYPE.UnitData, 0, "MenuParam", 1, "Menu parameter", true, false);
		using (var host = new Host())
		{
			host.Box.DataIdent = "MenuParam";
			ContextMenu menu = host.Box.ContextMenu;
			Host.Raise(menu, "OnPopup", EventArgs.Empty);
			Assert.Equal(1, menu.MenuItems.Count);
			Assert.Equal("Menu parameter", menu.MenuItems[0].Text);
			Assert.True(menu.MenuItems[0].Enabled);

			TextWriter console = Console.Out;
			var printed = new StringWriter();
			Console.SetOut(printed);
			try
			{
				menu.MenuItems[0].PerformClick();
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("UnitData MenuParam", printed.ToString());

			FZInterface.OperationDisabled = 4;
			try
			{
				Host.Raise(menu, "OnPopup", EventArgs.Empty);
				Assert.False(menu.MenuItems[0].Enabled);
			}
			finally
			{
				FZInterface.OperationDisabled = 0;
			}
		}
	}

	[Fact]
	public void FormLoadSetsTheTextForTextIdent()
	{
		using (var host = new Host())
		{
			host.Box.TextIdent = "BOX_LABEL";
			host.Show();
			Assert.Equal("Label from the form's text data", host.Box.Text);
		}
	}

	private class DerivedBox : CheckBoxEx
	{
		public void Check()
		{
			SetData(2.5);
			Assert.Equal(2.5, GetData(0.0));
			SetData("text");
			Assert.Equal("text", GetData(""));
			SetData(4);
			Assert.Equal(4, GetData(0));

			// The header packs the figure count into the high 16 bits and the byte size into the
			// low 16: 4 ints are 16 bytes, so the value is 65536 + 16 = 65552.
			int[] figure = { (1 << 16) | 16, 1, 10, 20 };
			SetFigure(2, ref figure);
			int[] read = null;
			// GetFigure replaces read with a copy of the table stored under unit 3, figure 2, so
			// Assert.Equal compares contents.
			GetFigure(2, 1, ref read);
			Assert.Equal(figure, read);

			Assert.Equal("UNIT3", GetUnitIdent(3));
			Assert.Equal("Unit three", GetUnitTitle(3));
			var titles = new ArrayList();
			var idents = new ArrayList();
			// Only unit 3 is registered with kind 7, so the count is 1.
			Assert.Equal(1, GetUnitList(7, ref titles, ref idents));
			Assert.Equal("Unit three", titles[0]);
			// FindUnit throws ExternalException for an unregistered unit number.
			Assert.Throws<ExternalException>(() => GetUnitTitle(99));
		}
	}

	[Fact]
	public void HelpersReachTheHostsData()
	{
		FZInterface.AddUnit(3, "UNIT3", "Unit three", 7);
		FZInterface.AddParameter(DATATYPE.UnitData, 3, "HelperParam", 0, "", true, false);
		using (var host = new Host())
		{
			// UnitNo 3 points the protected helpers at unit 3, where HelperParam and the unit are
			// registered.
			var box = new DerivedBox { UnitNo = 3 };
			host.Form.Controls.Add(box);
			box.DataIdent = "HelperParam";
			box.Check();
		}
	}
}

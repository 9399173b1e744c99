// Stand-in for the host program's parameter store and shared helpers (the host program cannot be
// had). Only the members the library calls, plus AddUnit, AddParameter and the static settings
// through which a program puts the host's data in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FormBase = FZ_FormBase.FZ_FormBase;

public enum DATATYPE
{
	UnitData,
}

public static class SharedClass
{
	/// <summary>
	/// Setting: whether login authorization applies to the forms. Off by default.
	/// </summary>
	public static bool FusionForm;

	public static bool verifyMouseButtons(MouseEventArgs e, MouseButtons button)
	{
		return e.Button == button;
	}

	public static bool DesignMode()
	{
		return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
	}

	public static void ExceptionOutOfMemory(OutOfMemoryException exception)
	{
		Console.Error.WriteLine(exception);
	}

	public static bool verifyFusionForm()
	{
		return FusionForm;
	}
}

/// <summary>
/// The host's parameter store, keyed by (DATATYPE, unit, identifier), its figures and its units.
/// </summary>
public static class FZInterface
{
	private class Parameter
	{
		public DATATYPE Type;
		public int Unit;
		public string Ident;
		public object Value;
		public string ListedName;
		public bool Editable;
		public bool VariableAssigned;
	}

	private class Unit
	{
		public string Ident;
		public string Title;
		public int Kind;
	}

	/// <summary>
	/// Setting: the operation-disabled flags of the forms. 0 by default.
	/// </summary>
	public static int OperationDisabled;

	private static readonly List<Parameter> parameters = new List<Parameter>();
	private static readonly SortedDictionary<int, Unit> units = new SortedDictionary<int, Unit>();
	private static readonly Dictionary<Tuple<DATATYPE, int, int>, int[]> figures = new Dictionary<Tuple<DATATYPE, int, int>, int[]>();

	public static void AddUnit(int unitNo, string ident, string title, int kind)
	{
		units[unitNo] = new Unit { Ident = ident, Title = title, Kind = kind };
	}

	/// <summary>
	/// Registers a parameter; one the user may not edit (editable false) also refuses writes, and
	/// one with a null value is set-only: reading it throws until a value is written.
	/// </summary>
	public static void AddParameter(DATATYPE type, int unitNo, string ident, object value, string listedName, bool editable, bool variableAssigned)
	{
		parameters.RemoveAll(p => p.Type == type && p.Unit == unitNo && p.Ident == ident);
		parameters.Add(new Parameter { Type = type, Unit = unitNo, Ident = ident, Value = value, ListedName = listedName, Editable = editable, VariableAssigned = variableAssigned });
	}

	/// <summary>
	/// Without zero padding the slot number of an identifier has no leading zeros: "Area007" is "Area7".
	/// </summary>
	private static string WithoutZeroPadding(string ident)
	{
		return Regex.Replace(ident ?? "", @"(?<!\d)0+(?=\d+$)", "");
	}

	/// <summary>
	/// The first parameter that matches; a null type or unit matches any.
	/// </summary>
	private static Parameter Find(DATATYPE? type, int? unitNo, string ident, bool zeroPaddingIgnored)
	{
		return parameters.Find(p => (type == null || p.Type == type) && (unitNo == null || p.Unit == unitNo)
			&& (p.Ident == ident || (zeroPaddingIgnored && WithoutZeroPadding(p.Ident) == WithoutZeroPadding(ident))));
	}

	public static T GetData<T>(FormBase form, DATATYPE type, int unitNo, string ident, T data)
	{
		Parameter parameter = Find(type, unitNo, ident, false);
		return parameter == null ? data : (T)Convert.ChangeType(parameter.Value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static void SetData<T>(FormBase form, DATATYPE type, int unitNo, string ident, T data)
	{
		if (TrySetData(form, type, unitNo, ident, data) != 0)
		{
			throw new ExternalException("ParameterNotWritable");
		}
	}

	/// <summary>
	/// 0 when written; 1, with nothing written, for an unknown or read-only parameter.
	/// </summary>
	public static int TrySetData<T>(FormBase form, DATATYPE type, int unitNo, string ident, T data)
	{
		Parameter parameter = Find(type, unitNo, ident, false);
		if (parameter == null || !parameter.Editable)
		{
			return 1;
		}
		parameter.Value = data;
		return 0;
	}

	public static bool IsEditableParameter(FormBase form, DATATYPE type, string ident)
	{
		Parameter parameter = Find(type, null, ident, false);
		return parameter != null && parameter.Editable;
	}

	/// <summary>
	/// With zero padding ignored, ident becomes the stored identifier that it matched.
	/// </summary>
	public static bool IsEditableParameter(FormBase form, DATATYPE type, ref string ident, bool zeroPaddingIgnored)
	{
		Parameter parameter = Find(type, null, ident, zeroPaddingIgnored);
		if (parameter == null)
		{
			return false;
		}
		ident = parameter.Ident;
		return parameter.Editable;
	}

	public static bool IsVariableAssigned(FormBase form, DATATYPE type, string ident)
	{
		return IsVariableAssigned(form, type, ident, false);
	}

	public static bool IsVariableAssigned(FormBase form, DATATYPE type, string ident, bool zeroPaddingIgnored)
	{
		Parameter parameter = Find(type, null, ident, zeroPaddingIgnored);
		return parameter != null && parameter.VariableAssigned;
	}

	/// <summary>
	/// The name under which the parameter list shows the parameter, or "" when it is not listed.
	/// </summary>
	public static string GetListedParameterName(FormBase form, string ident)
	{
		Parameter parameter = Find(null, null, ident, false);
		return parameter == null ? "" : parameter.ListedName ?? "";
	}

	public static int GetOperationDisabled(FormBase form)
	{
		return OperationDisabled;
	}

	/// <summary>
	/// Stands in for the host's parameter list window: prints the parameter it opens at.
	/// </summary>
	public static void JumpToParameterList(FormBase form, DATATYPE type, string ident)
	{
		Console.WriteLine("Parameter list: {0} {1}", type, ident);
	}

	public static void SetFigure(FormBase form, DATATYPE type, int unitNo, int figureNo, ref int[] figure)
	{
		figures[Tuple.Create(type, unitNo, figureNo)] = (int[])figure.Clone();
	}

	/// <summary>
	/// Copies the stored table into figure; figure stays as it is when none is stored.
	/// </summary>
	public static void GetFigure(FormBase form, DATATYPE type, int unitNo, int figureNo, ref int kind, ref int[] figure)
	{
		int[] stored;
		if (figures.TryGetValue(Tuple.Create(type, unitNo, figureNo), out stored))
		{
			figure = (int[])stored.Clone();
		}
	}

	private static Unit FindUnit(int unitNo)
	{
		Unit unit;
		if (!units.TryGetValue(unitNo, out unit))
		{
			throw new ExternalException("ProcUnitNotFound");
		}
		return unit;
	}

	public static string GetUnitIdent(FormBase form, int unitNo)
	{
		return FindUnit(unitNo).Ident;
	}

	public static string GetUnitTitle(FormBase form, int unitNo)
	{
		return FindUnit(unitNo).Title;
	}

	/// <summary>
	/// Lists the titles and identifiers of the units of one kind, in unit order.
	/// </summary>
	public static int GetUnitList(FormBase form, int itemKind, ref ArrayList itemTitle, ref ArrayList itemIdent)
	{
		itemTitle = new ArrayList();
		itemIdent = new ArrayList();
		foreach (Unit unit in units.Values)
		{
			if (unit.Kind == itemKind)
			{
				itemTitle.Add(unit.Title);
				itemIdent.Add(unit.Ident);
			}
		}
		return itemTitle.Count;
	}

	/// <summary>
	/// The text for textIdent in the form's text data "&lt;form class name&gt;", else text.
	/// </summary>
	public static string GetText(FormBase form, string textIdent, string text)
	{
		if (form == null || string.IsNullOrEmpty(textIdent))
		{
			return text;
		}
		IntPtr handle = FormBase.OpenTextData(form.GetType().Name, 0);
		string found = FormBase.GetText(handle, textIdent);
		FormBase.CloseTextData(handle);
		return found == "" ? text : found;
	}
}

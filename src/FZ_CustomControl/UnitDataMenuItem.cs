using System.Windows.Forms;

namespace FZ_CustomControl
{
	/// <summary>
	/// A menu item that carries the data identifier of the parameter it stands for.
	/// </summary>
	public class UnitDataMenuItem : MenuItem
	{
		public string DataIdent { get; set; }
	}
}

using System.Windows.Forms;

namespace FZ_CustomControl
{
	/// <summary>
	/// The tool strip of SetupImageWindowToolStrip.
	/// </summary>
	public class ToolStrip2 : ToolStrip
	{
	}
}

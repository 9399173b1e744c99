namespace FZ_CustomControl
{
	/// <summary>
	/// The cursor an image window shows: the default arrow, the open hand, or the gripping hand.
	/// </summary>
	public enum CursorState
	{
		Default,
		Hand,
		Grip,
	}
}

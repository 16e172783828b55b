/// <summary>
/// The direction of a held zoom button.
/// </summary>
public enum eZoom
{
	ZoomIn,
	ZoomOut
}

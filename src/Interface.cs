/// <summary>
/// Marker of the project's interfaces, so InterfaceGOHelper can look any of them up on a GameObject.
/// </summary>
public interface Interface {
}

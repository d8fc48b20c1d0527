/// <summary>
/// Two-method contract for showing and hiding, for types that expose a tray presence.
/// </summary>
public interface ITray
{
	void TrayShow();

	void TrayHide();
}

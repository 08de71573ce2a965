/// <summary>
/// Static, application-wide debug switch that starts out disabled.
/// </summary>
public class Settings {
	public static bool Debug = false;
}

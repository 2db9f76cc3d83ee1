/// <summary>
/// Global state of the iso scene. world holds the scene references of the iso world; cIso sets it
/// when the world is initialized.
/// </summary>
public class gState
{
	public static refWorld world;
}

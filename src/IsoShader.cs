/// <summary>
/// Depth offset shared by every sprite the iso view draws on its layers. The dev panel nudges it
/// one step at a time; IsoLayer adds it to the z of each child.
/// </summary>
public class IsoShader
{
	public static float z = 0;
}

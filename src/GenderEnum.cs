/// <summary>
/// Player gender as the server sends it in "i3311"; 0 (kServer.GSV_GENDER_NONE) means no avatar
/// has been chosen yet.
/// </summary>
public enum GenderEnum
{
	Unknown = 0
}

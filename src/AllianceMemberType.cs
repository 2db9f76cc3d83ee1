/// <summary>
/// Which alliance members a goal counts.
/// </summary>
public enum AllianceMemberType
{
    Any
}

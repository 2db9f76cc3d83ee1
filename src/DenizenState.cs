/// <summary>
/// What a denizen is doing: standing on its tile or moving to the next tile of its path.
/// </summary>
public enum DenizenState
{
	Idle,
	Moving,
}

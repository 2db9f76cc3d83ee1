/// <summary>
/// One opponent of the raid list, as cRaids reads it from the raid list reply. The list is keyed by
/// Name; IsAttacked is set once a battle against the opponent has been started.
/// </summary>
public class mRaidsListItem
{
	public string Name;
	public int HeroId;
	public int HeroEvolution;
	public int ArmySize;
	public int Level;
	public int HonorPointsGain;
	public int HonorPointsLoss;
	/// <summary>
	/// Null or "5010" when the opponent is in no alliance; AllianceSigil is then -1.
	/// </summary>
	public string AllianceName;
	public int AllianceSigil;
	public int WinXp;
	public bool IsAttacked;

	public mRaidsListItem()
	{
	}
}

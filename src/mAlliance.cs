using System.Collections.Generic;

/// <summary>
/// Class which implements alliance properties
/// </summary>
public class mAlliance
{
	protected string allianceId;
	protected string allianceName;
	
	protected int allianceWarPoints;
	protected int allianceHonorPoints;
	protected int allianceRank;
	protected int allianceSigil;
	
	protected int allianceMemberCount;
	protected int warchiefCount;
	
	/// <summary>
	/// The default constructor starts with empty strings. ResetData uses null instead, so code that
	/// reads AllianceId or AllianceName has to handle both.
	/// </summary>
	public mAlliance()
	{
		allianceId = string.Empty;
		allianceName = string.Empty;
		allianceWarPoints= 0;
		allianceHonorPoints = 0;
		allianceSigil = 0;
		allianceRank = 0;
		allianceMemberCount = 0;
		warchiefCount = 0;
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="mAlliance"/> class with the alliance json dictionary
	/// </summary>
	/// <param name='dict'>
	/// Alliance json dictionary
	/// </param>
	public mAlliance(Dictionary<string, object> dict)
	{
		allianceId = GenericHelper.GetString("i451", dict);
		allianceWarPoints = GenericHelper.GetInt("i455", dict);
		allianceHonorPoints = GenericHelper.GetInt("i3298", dict);
		allianceSigil = GenericHelper.GetInt("i3457", dict);
		
		allianceName = GenericHelper.GetString("i452", dict);
		allianceRank = GenericHelper.GetInt("i484", dict);
		allianceMemberCount = GenericHelper.GetInt("i456", dict);
		warchiefCount = GenericHelper.GetInt("i532", dict);
	}
	
	/// <summary>
	/// Clears the alliance to null id and name with all counters at 0. cData.UpdateUserData also
	/// sets a null id and name when it receives "5010".
	/// </summary>
	public void ResetData()
	{
		allianceId = null;
		allianceName = null;
		allianceWarPoints= 0;
		allianceHonorPoints = 0;
		allianceSigil = 0;
		allianceRank = 0;
		allianceMemberCount = 0;
		warchiefCount = 0;
	}
	
	#region Getters / Setters
	/// <summary>
	/// Gets or sets the alliance identifier.
	/// </summary>
	/// <value>
	/// The alliance identifier.
	/// </value>
	public string AllianceId
	{
		get{ return allianceId;	}
		set{allianceId = value;}
	}
	
	/// <summary>
	/// Gets or sets the name of the alliance.
	/// </summary>
	/// <value>
	/// The name of the alliance.
	/// </value>
	public string AllianceName
	{
		get{ return allianceName; }
		set{ allianceName = value; }
	}
	
	/// <summary>
	/// Gets or sets the alliance war points.
	/// </summary>
	/// <value>
	/// The alliance war points.
	/// </value>
	public int AllianceWarPoints
	{
		get{ return allianceWarPoints; }
		set{ allianceWarPoints = value; }
	}
	
	/// <summary>
	/// Gets or sets the alliance honor points.
	/// </summary>
	/// <value>
	/// The alliance honor points.
	/// </value>
	public int AllianceHonorPoints
	{
		get{ return allianceHonorPoints; }
		set{ allianceHonorPoints = value; }
	}
	
	/// <summary>
	/// Gets or sets the alliance rank.
	/// </summary>
	/// <value>
	/// The alliance rank.
	/// </value>
	public int AllianceRank
	{
		get{ return allianceRank; }
		set{ allianceRank = value; }
	}
	
	/// <summary>
	/// Gets or sets the alliance sigil.
	/// </summary>
	/// <value>
	/// The alliance sigil.
	/// </value>
	public int AllianceSigil
	{
		get{ return allianceSigil; }
		set{ allianceSigil = value; }
	}
	
	/// <summary>
	/// Gets or sets the alliance member count.
	/// </summary>
	/// <value>
	/// The alliance member count.
	/// </value>
	public int AllianceMemberCount
	{
		get{ return allianceMemberCount; }
		set{ allianceMemberCount = value; }
	}
	
	/// <summary>
	/// Gets or sets the warchief count.
	/// </summary>
	/// <value>
	/// The warchief count.
	/// </value>
	public int WarchiefCount
	{
		get{ return warchiefCount; }
		set{ warchiefCount = value; }
	}
	#endregion
}

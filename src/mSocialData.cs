/// <summary>
/// Holds one player's social and game profile for display: names, a picture path and texture,
/// scores, guild figures and an invitation state. Numeric fields start at -1 and text fields at
/// null, and HonorPointsString turns PlayerHonorPoints into short text.
/// </summary>
public class mSocialData 
{

	public mSocialData()
	{
		FacebookName = null;
		FacebookID = null;
		FacebookPicPath = null;
		FacebookPic = null;
		PlayerName = null;
		PlayerAttackScore = -1;
		PlayerDefenseScore = -1;
		PlayerHitListScore = -1;
		PlayerRaidScore = -1;
		PlayerExperience = -1;
		PlayerLevel = -1;
		PlayerMobSize = -1;
		GuildWarPoints = -1;
		GuildHonorPoints = -1;
        PlayerHonorPoints = -1;
		PlayerGameState = _PLAYER_GAME_STATE.STATE_NOT_PLAYING;
		IsShown = false;
		GuildName = null;
	}
	
	public string FacebookName
	{
		get;
		set;
	}
	
	public string FacebookID
	{
		get;
		set;
	}
	
	public string FacebookPicPath
	{
		get;
		set;
	}
	
	public UITexture FacebookPic
	{
		get;
		set;
	}
	
	public string PlayerName
	{
		get;
		set;
	}
	
	public int PlayerAttackScore
	{
		get;
		set;
	}
	
	public int PlayerDefenseScore
	{
		get;
		set;
	}
	
	public int PlayerHitListScore
	{
		get;
		set;
	}
	
	public int PlayerRaidScore
	{
		get;
		set;
	}
	
	public int PlayerExperience
	{
		get;
		set;
	}
	
	public int PlayerLevel
	{
		get;
		set;
	}
	
	public int PlayerMobSize
	{
		get;
		set;
	}
	
	public string GuildStatus
	{
		get;
		set;
	}
	
	public string GuildName
	{
		get;
		set;
	}
	
	public int GuildWarPoints
	{
		get;
		set;
	}

    public int GuildHonorPoints
    {
        get;
        set;
    }
    
    public int PlayerHonorPoints
    {
        get;
        set;
    }

    /// <summary>
    /// Values above 1000 are divided by 1000 with integer division, so 2500 reads 2k and 1999 reads
    /// 1k, while exactly 1000 reads 1000 and an unset -1 reads -1. Writing a shortened value back
    /// cannot restore the dropped digits.
    /// </summary>
    public string HonorPointsString
    {
        get
        {
            int display = PlayerHonorPoints;
            if (PlayerHonorPoints > 1000)
            {
                display = display / 1000;
                return display.ToString() + "k";
            }
            else
            {
                return display.ToString();
            }
        }
        set
        {
            PlayerHonorPoints = GenericHelper.IntValue(value);
        }
    }

    /// <summary>
    /// The numbers are set explicitly, so casting a stored int to this enum maps 0 to not playing
    /// through 3 to playing.
    /// </summary>
    public enum _PLAYER_GAME_STATE
    {
        STATE_NOT_PLAYING = 0,
        STATE_INVITE_SENT = 1,
        STATE_INVITE_ACCEPT = 2,
        STATE_PLAYING = 3
    }

    public _PLAYER_GAME_STATE PlayerGameState
    {
        get;
        set;
    }

    public bool IsShown
    {
        get;
        set;
    }
}

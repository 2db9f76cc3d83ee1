/// <summary>
/// Alliance rank ids ("i484"), the same values as kServer.GSV_GUILD_RANK_OWNER, _VP and _DYNAMIC.
/// The dynamic rank is the member rank, whose title follows the member's honour points.
/// </summary>
public enum kAllianceMemberRank {
    LEADER = kServer.GSV_GUILD_RANK_OWNER,
    DEPUTY_LEADER = kServer.GSV_GUILD_RANK_VP,
    DYNAMIC_RANK = kServer.GSV_GUILD_RANK_DYNAMIC
}

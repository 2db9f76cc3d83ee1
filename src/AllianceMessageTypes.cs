/// <summary>
/// Kinds of alliance message sent through cAllianceMessageServer.
/// </summary>
public class AllianceMessageTypes
{
    public enum MessageType
    {
        /// <summary>
        /// Announcement from the warlord or a warchief to every member.
        /// </summary>
        BroadCast,
        /// <summary>
        /// Request of a player to join an alliance.
        /// </summary>
        Join
    }
}

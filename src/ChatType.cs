namespace SNS
{
    /// <summary>
    /// Chat channels. The value is sent as the "channel" of a chat message, so it matches
    /// kChat.GSV_CHAT_CHANNEL_GLOBAL and kChat.GSV_CHAT_CHANNEL_GUILD.
    /// </summary>
    public enum ChatType
    {
        Global = kChat.GSV_CHAT_CHANNEL_GLOBAL,
        Alliance = kChat.GSV_CHAT_CHANNEL_GUILD
    }
}

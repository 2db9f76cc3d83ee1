namespace SNS
{
    /// <summary>
    /// States of the chat panel; the values are the ones cChatView gives the panel animator.
    /// </summary>
    public enum ChatPanelState
    {
        Hidden = kChat.CHAT_PANEL_HIDE_STATE,
        Close = kChat.CHAT_PANEL_CLOSE_STATE,
        Open = kChat.CHAT_PANEL_OPEN_STATE
    }
}

/*
 * Holds the chat feature's shared constants: panel states, request paths, message limits and
 * colors, poll intervals, the short JSON keys used in server payloads with the values they carry,
 * and Roman numerals.
 */
using UnityEngine;

public static class kChat {
    public const string CHAT_PANEL_ANIMATION_NAME_OPEN = "Open";

    #region Chat panel state

    /// <summary>
    /// Panel states are plain ints: hidden 0, closed 1, open 2.
    /// </summary>
    public const int CHAT_PANEL_HIDE_STATE = 0;
    public const int CHAT_PANEL_CLOSE_STATE = 1;
    public const int CHAT_PANEL_OPEN_STATE = 2;

    #endregion

    #region URL's

    /// <summary>
    /// Relative request paths, all under chat/.
    /// </summary>
    public const string RECEIVE_MESSAGE_URL = "chat/get_messages/";

    public const string SEND_MESSAGE_URL = "chat/set_message/";

    public const string REPORT_USER_URL = "chat/chat_report_user/";

    #endregion

    #region Cell states

    public const int MAX_MESSAGE_COUNT = 100;

    /// <summary>
    /// Channels are 0–255 values divided by 255, so 163/255 gives about 0.64 red; the f suffix on
    /// each numerator keeps the division in floating point.
    /// </summary>
    public static readonly Color USERNAME_COLOR = new Color(163f / 255f, 144f / 255, 120f / 255);
    public static readonly Color IS_MINE_USERNAME_COLOR = new Color(150f / 255f, 236f / 255f, 48f / 255f);

    public const string IS_MINE_USERNAME = "You";

    #endregion

    public const float FETCH_MESSAGES_POLL_INTERVAL = 10;

    public const float MESSAGE_CELL_TIMESTAMP_UPDATE_INTERVAL = 5; // in seconds

    #region Server JSON tags

    public const string IS_FIRST_REQUEST = "isFirstRequest";

    //chat tags
    public const string GSI_CHAT_GLOBAL_BLOCK = "i372";
    /// <summary>
    /// ChatServer's replies use the global, private and alliance block keys as their top-level
    /// message arrays.
    /// </summary>
    public const string GSI_ALLIANCE_CHAT_BLOCK = "i534";
    public const string GSI_PRIVATE_CHAT_BLOCK = "i788";
    public const string GSI_CHAT_MESSAGE = "i371";
    public const string GSI_CHAT_CHANNEL = "i370";
    public const string GSI_CHAT_SPAM_LIMIT = "i365";
    public const string GSI_CHAT_BUFFER_SIZE = "i366";
    public const string GSI_CHAT_MAX_LENGTH = "i367";
    public const string GSI_CHAT_SPAM_DETECTED = "i368";
    public const string GSI_CHAT_DISPLAY_TIME = "i369";
    public const string GSI_CHAT_POLL_INTERVAL = "i373";

    //chat controls
    public const string GSI_CHAT_BAN_VOTING_TIME = "i442";
    public const string GSI_CHAT_BAN_VOTE_LIMIT = "i443";
    public const string GSI_CHAT_BAN_INTERVAL = "i444";

    //system messages
    public const string GSI_CHAT_SYSTEM_USER_NAME = "i445";
    public const string GSI_CHAT_SYSTEM_MESSAGE = "i446";

    //chat message type block
    public const string GSI_CHAT_MESSAGE_TYPE = "i447";
    public const string GSI_CHAT_ANNOUNCE_INTERVAL = "i448";

    //chat ban time
    public const string GSI_CHAT_BANNED_TIME = "i449";

    //chat ignore time
    public const string GSI_CHAT_IGNORE_TIME = "i450";

    public const string GSI_CHAT_MIN_LEVEL = "i513";

    #endregion

    #region Server string values

    public const int GSV_CHAT_CHANNEL_GLOBAL = 1;
    public const int GSV_CHAT_CHANNEL_GUILD = 2;

    //message types
    public const string GSV_CHAT_MESSAGE_TYPE_GENERAL = "0";
    /// <summary>
    /// ChatServer's notice carries this system value 2 under the message type key.
    /// </summary>
    public const string GSV_CHAT_MESSAGE_TYPE_SYSTEM = "2";
    public const string GSV_CHAT_MESSAGE_TYPE_ANNOUNCE = "3";

    #endregion

    public const string ROMAN_NUMERAL_1 = "I";
    public const string ROMAN_NUMERAL_2 = "II";
    public const string ROMAN_NUMERAL_3 = "III";
    public const string ROMAN_NUMERAL_4 = "IV";
    public const string ROMAN_NUMERAL_5 = "V";
    public static readonly string[] ROMAN_NUMERALS = new string[] { ROMAN_NUMERAL_1, ROMAN_NUMERAL_2, ROMAN_NUMERAL_3, ROMAN_NUMERAL_4, ROMAN_NUMERAL_5 };
}

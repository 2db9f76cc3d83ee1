/*
 * Simulates a chat server inside the game: a coroutine keeps adding generated JSON messages to an
 * in-memory list, and SendResponse answers two request names by building JSON text.
 * ReceiveMessages returns every message added since its previous call and moves a cursor past
 * them, while SendMessages stores the player's text as a message from the first listed user. Both
 * replies end with "signature=" followed by a value that cServerHelper computes over the text
 * before it. Message ids come from one static counter shared by every kind of message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

public class ChatServer : Singleton<ChatServer> {
    public const int MIN_MESSAGE_WORDS = 1;
    public const int MAX_MESSAGE_WORDS = 25;

    public const float MIN_MESSAGE_INTERVAL = 0.5f; // seconds
    public const float MAX_MESSAGE_INTERVAL = 20f; // seconds

    // number of phrases per message
    public const int MIN_MESSAGE_PHRASES = 1;
    public const int MAX_MESSAGE_PHRASES = 4;

    /// <summary>
    /// USERNAMES, LEVELS and VIP_TIERS are parallel arrays read with one shared index, so they must
    /// keep the same length; index 0 is also the sender of the player's own messages.
    /// </summary>
    public static readonly string[] USERNAMES = new string[] { "Skipper", "JohnSnow", "DeathStroke", "Chachu", "command", "玩家甲", "卑诗省运", "玩家乙" };
    public static readonly string[] LEVELS = new string[] { "200", "10", "100", "34", "45", "12", "12", "80" };
    public static readonly int[] VIP_TIERS = new int[] { 15, 1, 10, 0, 0, 0, 2, 4};

    private static readonly System.Random RANDOM = new System.Random();
    
    /// <summary>
    /// Static, so ids keep rising across every instance; each generator method increments it once,
    /// giving chat_0, chat_1 and so on.
    /// </summary>
    private static int nextMessageId = 0;
    
    // internal server
    private int lastSentMessagesIndex = -1;
    /// <summary>
    /// Each entry is a finished JSON object string; lastSentMessagesIndex marks the last entry
    /// already returned and starts at -1 so the first reply begins at index 0.
    /// </summary>
    private List<string> _globalMessageDatabase = new List<string>();

    public void Init() {
        StartCoroutine(GenerateMessages());
    }

    public string SendResponse(string url, string message) {
        // Routes by exact request name; any other name, null included, gets an empty string and
        // changes nothing.
        if(url == "ReceiveMessages") {
            return ReceiveMessages();
        } else if(url == "SendMessages") {
            return SendMessages(message);
        }
        return string.Empty;
    }

    private void Start() {
        Init();
    }

    private string nextRandomMessage {
        get {
            // Random.Next excludes its upper bound, hence the + 1, so this yields 1 to 4 phrases.
            int count = RANDOM.Next(ChatServer.MIN_MESSAGE_PHRASES, ChatServer.MAX_MESSAGE_PHRASES + 1);
            return SentenceGenerator.GetSentence(count);
        }
    }

    /// <summary>
    /// Retrieves latest messages after last sent succesfully.
    /// </summary>
    /// <returns>Retrieved messages</returns>
    private string ReceiveMessages() {
        int messageCount = _globalMessageDatabase.Count;

        StringBuilder sb = new StringBuilder("{");
        sb.Append("\"i372\":[");
        // Example: with 5 stored messages and the cursor at 2, indices 3 and 4 are sent; the comma
        // goes only between entries, so one message or none still gives valid array syntax.
        for(int i = lastSentMessagesIndex + 1; i < messageCount; i++) {
            sb.Append(_globalMessageDatabase[i]);
            if (i < messageCount-1) sb.Append(",");
        }

        sb.Append("],");
        // The blocks kChat names for private and alliance chat are always sent empty.
        sb.Append("\"i788\":[],");
        sb.Append("\"i534\":[],");
        sb.Append("\"i8\":\"5005\"");
        sb.Append("}signature=");
        // The signature is computed over everything up to and including "signature=", so any
        // change to the text before it changes the value.
        sb.Append(Singleton<cServerHelper>.Instance.GenerateSignatureServerToClient(sb.ToString()));

        // Moving the cursor after the build keeps the same messages from being returned twice;
        // when nothing new arrived it stays where it was.
        lastSentMessagesIndex = messageCount - 1;

        return sb.ToString();
    }

    private string SendMessages(string message) {
        // The player's text is stored as if sent by USERNAMES[0]; GenerateUserMessage escapes it.
        message = GenerateUserMessage(USERNAMES[0], LEVELS[0], VIP_TIERS[0], message);
        _globalMessageDatabase.Add(message);

        StringBuilder sb = new StringBuilder("{");
        sb.Append("\"i8\":\"5005\"");
        sb.Append("}signature=");
        sb.Append(Singleton<cServerHelper>.Instance.GenerateSignatureServerToClient(sb.ToString()));

        return sb.ToString();
    }

    private IEnumerator GenerateMessages() {
        // The greeting and the system notice are added first so they head the list, before any
        // generated user message.
        _globalMessageDatabase.Add(GenerateGreetingsMessage());
        _globalMessageDatabase.Add(GenerateSystemMessage());

        // Runs for as long as the coroutine lives, adding one message per pass.
        while (true) {
            string message = GenerateUserMessage();
            _globalMessageDatabase.Add(message);

            // NextDouble lies in [0, 1), so the wait ranges from 0.5 up to just under 20 seconds;
            // for example 0.5 gives 0.5 × 19.5 + 0.5 = 10.25.
            float seconds = (float)(RANDOM.NextDouble() * (MAX_MESSAGE_INTERVAL - MIN_MESSAGE_INTERVAL)) + MIN_MESSAGE_INTERVAL;
            yield return new WaitForSeconds(seconds);
        }
    }

    private string GenerateUserMessage() {
        // One index picks the name, level and tier so they stay matched.
        int index = RANDOM.Next(USERNAMES.Length);
        return GenerateUserMessage(USERNAMES[index], LEVELS[index], VIP_TIERS[index], nextRandomMessage);
    }

    private string GenerateUserMessage(string username, string level, int vipTier, string message) {
        StringBuilder messageBuilder = new StringBuilder("{");

        messageBuilder.Append("\"i780\":\"chat_" + (nextMessageId++) + "\",");
        messageBuilder.Append("\"i31\":\"" + username + "\",");
        messageBuilder.Append("\"i28\":\"" + level + "\",");
        // The tier is written as a bare JSON number, while name and level are quoted strings.
        messageBuilder.Append("\"i3290\":" + vipTier + ",");

        // The message is JSON-escaped before it is inserted into the payload.
        messageBuilder.Append("\"i371\":\"" + EscapeJson(message) + "\",");
        // The timestamp is GlobalUtils.ConvertToUnixEpoch of the current UTC time, sent as a
        // quoted string.
        messageBuilder.Append("\"i59\":\"" + GlobalUtils.ConvertToUnixEpoch(DateTime.UtcNow) + "\"}");

        return messageBuilder.ToString();
    }

    private static string EscapeJson(string s) {
        if (s == null) return string.Empty;
        StringBuilder sb = new StringBuilder(s.Length);
        foreach (char c in s) {
            switch (c) {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    private string GenerateSystemMessage() {
        StringBuilder messageBuilder = new StringBuilder("{");

        // Uses the key kChat names GSI_CHAT_MESSAGE_TYPE with the value kChat names
        // GSV_CHAT_MESSAGE_TYPE_SYSTEM, and, unlike user messages, i371 holds a nested object of
        // per-language texts rather than a plain string.
        messageBuilder.Append("\"i447\":\"2\",");
        messageBuilder.Append("\"i780\":\"chat_" + (nextMessageId++) + "\",");
        messageBuilder.Append("\"i371\":{");
        messageBuilder.Append("\"i3331\":{");
        messageBuilder.Append("\"lang_english\":\"To report inappropriate behavior, tap on the offending message and choose ''Report''.\",");
        messageBuilder.Append("\"lang_chinese\":\"To report inappropriate behavior, tap on the offending message and choose ''Report''.\"");
        messageBuilder.Append("}");
        messageBuilder.Append("},");
        messageBuilder.Append("\"i59\":\"" + GlobalUtils.ConvertToUnixEpoch(DateTime.UtcNow) + "\"}");

        return messageBuilder.ToString();
    }

    private string GenerateGreetingsMessage() {
        StringBuilder messageBuilder = new StringBuilder("{");

        // The greeting starts with the key i448 rather than the type key, and its i371 object maps
        // language keys straight to text.
        messageBuilder.Append("\"i448\":\"2\",");
        messageBuilder.Append("\"i780\":\"chat_" + (nextMessageId++) + "\",");
        messageBuilder.Append("\"i371\":{");
        messageBuilder.Append("\"lang_english\":\"Welcome to the global chat.\n\nPlease be respectful and polite towards others."
                              + " Offensive behavior is not tolerated.\n\nDo not share any private information (email, phone number, address, passwords)!\",");
        messageBuilder.Append("\"lang_chinese\":\"Welcome to the global chat.\n\nPlease be respectful and polite towards others."
                              + " Offensive behavior is not tolerated.\n\nDo not share any private information (email, phone number, address, passwords)!.\"");
        messageBuilder.Append("},");
        messageBuilder.Append("\"i59\":\"" + GlobalUtils.ConvertToUnixEpoch(DateTime.UtcNow) + "\"}");

        return messageBuilder.ToString();
    }
}

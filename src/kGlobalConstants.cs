/*
 * Shared constants: language keys for localized text lookups and the UTC Unix epoch as a DateTime.
 */
using System;
using UnityEngine;

public static class kGlobalConstants
{
    public const string LANGUAGE_KEY_ENGLISH = "lang_english";
    public const string LANGUAGE_KEY_CHINESE = "lang_chinese";

    public static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

}

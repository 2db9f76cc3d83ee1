// Plain stand-in of the game's server: the tutorial's raid target, GET gr/f/{uid}/{catalogVersion}/5002.
// Answers the one other player the server knows that has an army (i71), nearest in level, as the normal
// raid list does, but with its name (i31) in each language the client reads, as the tutorial's raid
// list and battle show it.
using System.Linq;

public partial class GameServer
{
	private static readonly string[] TutorialLanguages = { "lang_english", "lang_chinese", "lang_french" };

	private Reply TutorialRaidList(string[] s)
	{
		return RaidList(s, 1, opponent => TutorialLanguages.ToDictionary(language => language, language => (object)opponent.Name));
	}
}

// Plain stand-in of the game's server: the tutorial's raid target, GET gr/f/{uid}/{catalogVersion}/5002.
// Answers the tutorial's opponent, a player the server keeps for it (made at the first tutorial raid list:
// level TUTORIAL_OPPONENT_LEVEL, one soldier, no champions), as the normal raid list does, but with its name
// (i31) in each language the client reads, as the tutorial's raid list and battle show it.
using System.Linq;

public partial class GameServer
{
	private const string TUTORIAL_OPPONENT_NAME = "Rival";
	private const int TUTORIAL_OPPONENT_LEVEL = 5;
	private static readonly string[] TutorialLanguages = { "lang_english", "lang_chinese", "lang_french" };

	private GameServerPlayer tutorialOpponent;

	private Reply TutorialRaidList(string[] s)
	{
		if (tutorialOpponent == null)
		{
			tutorialOpponent = new GameServerPlayer { UniqueId = (nextUid++).ToString(), Name = TUTORIAL_OPPONENT_NAME, Level = TUTORIAL_OPPONENT_LEVEL };
			players[tutorialOpponent.UniqueId] = tutorialOpponent;
		}
		// Each new player's tutorial finds it with its soldier, whatever an earlier battle took.
		tutorialOpponent.ArmyCount = System.Math.Max(1, tutorialOpponent.ArmyCount);
		return RaidList(s, new[] { tutorialOpponent }, 1, opponent => TutorialLanguages.ToDictionary(language => language, language => (object)opponent.Name));
	}
}

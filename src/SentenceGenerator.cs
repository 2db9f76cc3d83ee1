/*
 * Builds random filler text from three fixed word lists. Each phrase is a random subject, verb and
 * object ending in a period; GetSentence appends one fresh phrase per count, each followed by a
 * space.
 */
using System.Text;

public class SentenceGenerator {
    public static readonly string[] SUBJECTS =
        new [] {"Aria","Bram","Cato","Dara",
                "Emre","Fenn","Gale Gale","Hana",
                "Ivo","Jory from Vale","Kian","Lior",
                "Milo","Nico","Oren","Pax","Quin",
                "Rhea","Sia","Tove","Uma","Vero Lind"
        };
    public static readonly string[] VERBS = new[]
    {
        "killed", "tried to bribe", "ate", "touched", "saw", "talked to", "brazed",
        "threw a stone at", "challenged", "tickled", "slapped", "gave a dollar to", "hit",
        "patted", "fired", "keeps on thinking about torturing", "thinks about", "is in love with",
        "dislikes", "wants to kill", "fancies", "robbed", "is hitting", "said weird things to",
        "is whispering to", "doesn't like", "doesn't like to work with", "is against", "favors" };
    public static readonly string[] OBJECTS = new[]
    {
        "Aria", "Bram", "Cato", "Dara", "Emre", "Fenn", "Gale Gale",
        "Hana", "Ivo", "Jory from Vale", "Kian", "Lior", "Milo", "Nico",
        "Oren", "Pax", "Quin", "Rhea", "Sia", "Tove", "Uma", "Vero Lind"
    };
    private static readonly System.Random RANDOM = new System.Random();

    /// <summary>
    /// A zero or negative phraseCount returns an empty string; 2 gives something like "Aria saw
    /// Pax. Uma hit Nico. " with a trailing space.
    /// </summary>
    public static string GetSentence(int phraseCount)
    {
        var str = new StringBuilder();
        for (int i = 0; i < phraseCount; i++)
        {
            str.Append(phrase);
            str.Append(" ");
        }
        return str.ToString();
    }

    /// <summary>
    /// Computed anew on every read, so each loop pass gets a different random phrase.
    /// </summary>
    private static string phrase
    {
        get
        {
            StringBuilder str = new StringBuilder();
            // Next excludes its upper bound, so indices stay in range; subject and object are
            // drawn independently and may match.
            str.Append(SUBJECTS[RANDOM.Next(0, SUBJECTS.Length)]);
            str.Append(" ");
            str.Append(VERBS[RANDOM.Next(0, VERBS.Length)]);
            str.Append(" ");
            str.Append(OBJECTS[RANDOM.Next(0, OBJECTS.Length)]);
            str.Append(".");
            return str.ToString();
        }
    }
}

// Plain stand-in of the game's server: the downloads under the address the EC reply gives (i7).
// GET dl/Localization.txt: the localization table, the game's own src/Resources/Localization.txt as it
// stands. Asset bundles and web textures (dl/{name}) answer 404: nothing here ships them.
using System.IO;

public partial class GameServer
{
	private const string LocalizationFile = "Localization.txt";

	private Reply Download(string[] s)
	{
		if (s.Length == 2 && s[1] == LocalizationFile)
		{
			string path = Path.Combine(UnityEngine.Resources.ResourcesPath, LocalizationFile);
			if (File.Exists(path))
			{
				return new Reply(200, "text/plain; charset=utf-8", File.ReadAllText(path));
			}
		}
		return Reply.NotFound();
	}
}

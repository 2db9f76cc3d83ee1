/// <summary>
/// Build settings: the version sent to the server in the EC request and the one shown to the
/// player and put in error reports.
/// </summary>
public class config
{
	public const string APP_VERSION = "1.0";
	public const string DISPLAY_BUILD_VERSION = "1.0.0";
}

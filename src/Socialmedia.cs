// Holds the splash flag that MainMenu clears when the menu starts.
public class Socialmedia
{
	public static bool show_splash;
}

using UnityEngine;

/// <summary>
/// Addresses the menus open. The store page comes from the build's bundle id, and the developer
/// page from its company name.
/// </summary>
public static class links {

	public static string rate_us_link = "https://play.google.com/store/apps/details?id=" + Application.identifier;
	public static string more_games_link = "https://play.google.com/store/apps/developer?id=" + Application.companyName;
	public static string more_games_link1 = more_games_link;
	public static string privacy_link = "https://play.google.com/store/apps/datasafety?id=" + Application.identifier;
}

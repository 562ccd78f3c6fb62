using UnityEngine;

/// <summary>
/// Game Center through UnityEngine.Social; one leaderboard per game, named by its SKU.
/// </summary>
public static class HighScoreSocial
{
    public static void AuthenticateOnly()
    {
        Social.localUser.Authenticate( success =>
        {
            Debug.Log( "HighScoreSocial: signed in: " + success);
        });
    }

    public static void AuthenticateAndShowLeaderboardUIForSKU( string sku)
    {
        Social.localUser.Authenticate( success =>
        {
            if (success)
                Social.ShowLeaderboardUI();
            else
                Debug.Log( "HighScoreSocial: not signed in, no leaderboard for " + sku);
        });
    }

    // eventname: "finishgame:SCORE" from the game; the score goes to the current game's leaderboard
    public static void ReportNativeFinishgameEvent( string eventname)
    {
        string[] args = eventname.Split( ':');
        long score;
        if (!Social.localUser.authenticated || args.Length < 2 || !long.TryParse( args[1], out score))
            return;

        Social.ReportScore( score, dispatcher1.currentgamesku, success =>
        {
            Debug.Log( "HighScoreSocial: reported " + score + ": " + success);
        });
    }
}

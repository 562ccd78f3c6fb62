using UnityEngine;

// What a game's "metaaction:" command asks of the shell.
public static class MetaActions
{
	public static void PerformAction( string action )
	{
		switch( action )
		{
		case "backmenu":		// the in-game (pause) menu
			STATE.TriggerGlobalPause();
			break;
		case "mainmenu":
			STATE.GotoScene( mainmenu.s_Mainmenu );
			break;
		case "nextgame":
			// Leave this game now, as test1 does when it goes, and keep it from doing it
			//   again after the cursor has moved on to the next game.
			if( STATE.currentTest1 )
			{
				dispatcher1.entrypoint1( D1OP1.LOSE, 0 );
				dispatcher1.currentgame.SetDataBlock( dispatcher1.entrypoint1( D1OP1.GETDATA, 0 ) );
				STATE.currentTest1.enabled = false;
			}
			SETTINGS.MainmenuCursorPosition = ( SETTINGS.MainmenuCursorPosition + 1 ) % dispatcher1.MaxGames;
			STATE.GotoScene( mainmenu.s_StartGameDirectly );
			break;
		default:
			Debug.LogWarning( "MetaActions: unknown action '" + action + "'" );
			break;
		}
	}
}

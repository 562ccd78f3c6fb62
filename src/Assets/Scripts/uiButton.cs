using UnityEngine;

public class uiButton : UIButtonHideable
{
	public HARDKEY bit;
	public string txt;
	public Texture2D t2d_graphic;
	public bool RequireEdgeTrigger;
	public bool BounceForOkayButtonOnly;
	public System.Action callBack;
	public string touchFilter;
	bool wasDown;

	void Start()
	{
		if( t2d_graphic == null )
			t2d_graphic = LAZY.t2d_rect_rounded25;
		UIButtonHideableStart();
		UIButtonOverlayManager.AddFunction( pos => r_touchable.Contains(pos) );
	}

	// 0..1 across the rect; y runs down the game's screen, so 1 is its bottom
	void FeedTouchFilter( Vector2 pos )
	{
		float x = Mathf.Clamp01( (pos.x - r_current.xMin) / r_current.width );
		float y = 1f;
		if( touchFilter == "ackackarc" )
			y = 1f - 0.5f * Mathf.Sin( x * Mathf.PI );
		STATE.otherTouchInputAvailable = true;
		STATE.otherTouchInputXY = new Vector2( x, y );
	}

	void Update()
	{
		UpdateTweening();
		if( !STATE.running )
			return;
		bool down = false;
		MicroTouch[] microTouches = MicroTouch.GatherMicroTouches();
		foreach( MicroTouch tch in microTouches )
		{
			Vector2 pos = tch.position;
			pos.y = Screen.height - pos.y;
			if( tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled || !r_touchable.Contains(pos) )
				continue;
			down = true;
			if( touchFilter != null )
				FeedTouchFilter( pos );
		}
		if( down && !(RequireEdgeTrigger && wasDown) )
		{
			if( callBack != null )
				callBack();
			else
				STATE.hardkeys |= (int)bit;
		}
		wasDown = down;
	}

	void OnGUI()
	{
		GUI.depth = MyGUIDepths.GAME_CONTROLS;
		GUI.color = UIButtonFactory.ButtonColorAlpha;
		if( BounceForOkayButtonOnly )
			UIEffects.Wiggle(r_current);
		GUI.DrawTexture(r_current,t2d_graphic);
		GUI.Label(r_current,txt != null ? txt : bit.ToString(),OurStyles.LABELCJ(12));
		GUI.matrix = Matrix4x4.identity;
	}
}

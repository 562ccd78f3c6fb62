using UnityEngine;

// Virtual stick: movement relative to where the finger went down inside r_downable.
public class VAButton : MonoBehaviour
{
	public Rect r_downable;
	public string label;
	public bool constrainX;
	public bool constrainY;
	public bool analog;
	public bool doClamp;
	public bool doNormalize;
	public float minMagnitude;
	const int FingerIDNone = -11111;
	int FingerIDDownNow = FingerIDNone;
	Vector2 downPos;
	Vector2 stick;
	const float deadZone = 0.3f;

	float Throw
	{
		get
		{
			return MR.MINAXIS * 0.1f;
		}
	}

	void Start()
	{
		UIButtonOverlayManager.AddFunction( pos => r_downable.Contains(pos) );
	}

	void Submit()
	{
		if( analog )
		{
			test1.SetAnalogChannel( 0, 0.5f + stick.x * 0.5f );
			test1.SetAnalogChannel( 1, 0.5f - stick.y * 0.5f );
			return;
		}
		if( FingerIDDownNow == FingerIDNone )
			return;
		if( stick.x < -deadZone ) STATE.hardkeys |= (int)HARDKEY.LEFT;
		if( stick.x > deadZone ) STATE.hardkeys |= (int)HARDKEY.RIGHT;
		if( stick.y < -deadZone ) STATE.hardkeys |= (int)HARDKEY.UP;
		if( stick.y > deadZone ) STATE.hardkeys |= (int)HARDKEY.DOWN;
	}

	void Update()
	{
		if( !STATE.running )
			return;
		MicroTouch[] microTouches = MicroTouch.GatherMicroTouches();
		foreach( MicroTouch tch in microTouches )
		{
			Vector2 pos = tch.position;
			pos.y = Screen.height - pos.y;
			if( FingerIDDownNow == FingerIDNone )
			{
				if( r_downable.Contains(pos) && tch.phase == TouchPhase.Began )
				{
					FingerIDDownNow = tch.fingerId;
					downPos = pos;
					stick = Vector2.zero;
				}
			}
			else
			if( tch.fingerId == FingerIDDownNow )
			{
				if( tch.phase == TouchPhase.Canceled || tch.phase == TouchPhase.Ended )
				{
					FingerIDDownNow = FingerIDNone;
					stick = Vector2.zero;
					Submit();
				}
				else
				{
					stick = (pos - downPos) / Throw;
					if( constrainX )
						stick.x = 0;
					if( constrainY )
						stick.y = 0;
					if( doClamp )
						stick = Vector2.ClampMagnitude( stick, 1f );
					if( doNormalize )
						stick.Normalize();
					if( stick.magnitude < minMagnitude )
						stick = Vector2.zero;
					Submit();
				}
			}
		}
	}

	void OnGUI()
	{
		GUI.depth = MyGUIDepths.GAME_CONTROLS;
		GUI.color = UIButtonFactory.ButtonColorAlpha;
		GUI.Label(r_downable,label,OurStyles.LABELCJ(12));
		if( FingerIDDownNow != FingerIDNone )
		{
			float s = Throw;
			Vector2 knob = downPos + stick * s;
			GUI.DrawTexture(new Rect(knob.x - s * 0.5f,knob.y - s * 0.5f,s,s),LAZY.t2d_rect_rounded25);
		}
	}
}

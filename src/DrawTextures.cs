using System.Collections.Generic;
using UnityEngine;

// Textures (Resources "Textures/NAME") drawn each OnGUI about a point until cleared.
public class DrawTextures : MonoBehaviour
{
	static DrawTextures instance;
	public static DrawTextures Instance
	{
		get
		{
			if( !instance )
				instance = new GameObject( "DrawTextures" ).AddComponent<DrawTextures>();
			return instance;
		}
	}

	List<Rect> rects = new List<Rect>();
	List<Texture2D> textures = new List<Texture2D>();

	public void Clear()
	{
		rects.Clear();
		textures.Clear();
	}

	public void DrawTexture( Vector2 guiPos, string name, float scale )
	{
		Texture2D t2d = Resources.Load<Texture2D>( "Textures/" + name );
		if( t2d == null )
		{
			Debug.LogWarning( "DrawTextures: no texture 'Textures/" + name + "'" );
			return;
		}
		float s = CTRLR.GetRect( guiPos ).width * scale;
		rects.Add( new Rect( 0, 0, s, s ){ center = guiPos } );
		textures.Add( t2d );
	}

	void OnGUI()
	{
		GUI.depth = MyGUIDepths.DRAW_TEXTURES;
		GUI.color = Color.white;
		for( int i = 0; i < rects.Count; i++ )
			GUI.DrawTexture( rects[ i ], textures[ i ] );
	}
}

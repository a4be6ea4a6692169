/*
 * In fitIn mode, sizes the attached camera so the background sprite covers the screen: the
 * sprite's height matches the view, unless the screen is relatively wider, in which case its width
 * does.
 */
using UnityEngine;

public class StartSceneArt : MonoBehaviour
{
	public SpriteRenderer background;
	
	public enum Mode
	{
		none,
		fitIn
	}

	public Mode modeSplashscreen = Mode.fitIn;
	
	private void Start()
	{
		//сделаем так, чтобы background вписал половину по вертикали - это будет высота камеры
		if (background != null && background.sprite != null)
		{
			float picHeight = background.sprite.bounds.size.y;
			float picWidth = background.sprite.bounds.size.x;
			float screenWidth = Screen.width;
			float screenHeight = Screen.height;

			float TY = 0.5f * picHeight;
			float TX = 0.5f * picWidth;
			
			if (modeSplashscreen == Mode.fitIn)
			{
				float texRatio = picWidth / picHeight;
				float scrRatio = screenWidth / screenHeight;
				// E.g. a 4x2 sprite on 1920x1080: 2 < 1.78 is false, so size 1 shows the full
				// sprite height.
				if( texRatio < scrRatio )
					{
						GetComponent<Camera>().orthographicSize = TX / scrRatio;
					}
				else
					{
						GetComponent<Camera>().orthographicSize = TY;
					}
			}
			
		}
	}
}

/*
 * Tints the in-game background and HUD icons with the level's colours, then fits the orthographic
 * camera and the background scale to the screen's aspect ratio. Awake must find the background
 * renderer before calling AdjustCameraSize, which rescales it.
 */
using UnityEngine;

public class CameraInGameAdaptation : MonoBehaviour {
	
	SpriteRenderer background_SpriteRenderer;
	UISprite buttonReload_Sprite;
	UISprite buttonOptions_Sprite;

	UISprite moveStar0_Sprite;
	UISprite moveStar1_Sprite;
	UISprite moveStar2_Sprite;

	UILabel movements_Label;

	void Awake(){
		background_SpriteRenderer = transform.Find("Game - Background").GetComponent<SpriteRenderer>();
		background_SpriteRenderer.color = GameData.GetGameBackgroundColor();

		buttonReload_Sprite = GameObject.Find("Button - Reload/Sprite").GetComponent<UISprite>();
		buttonOptions_Sprite = GameObject.Find("Button - Options/Sprite").GetComponent<UISprite>();

		moveStar0_Sprite = GameObject.Find("Star 0").GetComponent<UISprite>();
		moveStar1_Sprite = GameObject.Find("Star 1").GetComponent<UISprite>();
		moveStar2_Sprite = GameObject.Find("Star 2").GetComponent<UISprite>();

		movements_Label = GameObject.Find("Label - Movements").GetComponent<UILabel>();

		// All six HUD elements share the single icon colour.
		buttonReload_Sprite.color = GameData.GetGameIconsColor ();
		buttonOptions_Sprite.color = GameData.GetGameIconsColor ();
		moveStar0_Sprite.color = GameData.GetGameIconsColor ();
		moveStar1_Sprite.color = GameData.GetGameIconsColor ();
		moveStar2_Sprite.color = GameData.GetGameIconsColor ();
		movements_Label.color = GameData.GetGameIconsColor ();

		AdjustCameraSize ();
	}


	/// <summary>
	/// 16:9 is the base case, with size 5 and unit scale. Narrower ratios get a larger size, such
	/// as 6.6 for 4:3, and a bigger background so the background still fills the view. An unmatched
	/// ratio leaves the camera and background as they are.
	/// </summary>
	void AdjustCameraSize(){

		switch (ConfigurationData.GetScreenAspectRatio ()) {
			
		case ConfigurationData.ASPECT_RATIO_3_2:
			Camera.main.orthographicSize = 6.0f;
			background_SpriteRenderer.transform.localScale = new Vector3(1.2f,1.2f,1f);
			break;
			
		case ConfigurationData.ASPECT_RATIO_4_3:
			Camera.main.orthographicSize = 6.6f;
			background_SpriteRenderer.transform.localScale = new Vector3(1.3f,1.3f,1f);
			break;
			
		case ConfigurationData.ASPECT_RATIO_5_3:
			Camera.main.orthographicSize = 5.3f;
			background_SpriteRenderer.transform.localScale = new Vector3(1.1f,1.1f,1f);
			break;
			
		case ConfigurationData.ASPECT_RATIO_16_9:
			Camera.main.orthographicSize = 5f;
			background_SpriteRenderer.transform.localScale = new Vector3(1f,1f,1f);
			break;
			
		case ConfigurationData.ASPECT_RATIO_16_10:
			Camera.main.orthographicSize = 5.5f;
			background_SpriteRenderer.transform.localScale = new Vector3(1.1f,1.1f,1f);
			break;
		}
	}

}

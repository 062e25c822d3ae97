using UnityEngine;

/// <summary>
/// Fades a block's sprite from the given colour toward a transparent grey once LoadVariables is
/// called.
/// </summary>
public class BlockTweenColor : MonoBehaviour {

	SpriteRenderer sprite;
	
	Color32 from = new Color32(254, 209, 138, 255);
	Color32 to = new Color32(140, 140, 140, 0);

	float duration = 3f;

	private bool startTween;

	public void LoadVariables(Color32 color){

		sprite = GetComponent<SpriteRenderer>();

		from = color;

		sprite.color = from;
		startTween = true;
	}

	void Update(){

		if (startTween) {
			if(sprite.color != to){
				// Eases toward the target by a share of the remaining gap each frame; the tween
				// stops once the colour equals the target.
				sprite.color = Color.Lerp(sprite.color, to, Time.deltaTime * duration);
			}else{
				startTween = false;
			}
		}

	}
}

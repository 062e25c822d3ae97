/*
 * Scrolls a UITexture sideways by advancing its uvRect x offset by scrollSpeed per second on each
 * physics step.
 */
using UnityEngine;

public class BackgroundAnimation : MonoBehaviour
{
    private UITexture texture;

    private float offset;
	
	public float scrollSpeed = 0.05f;

    void Awake()
    {
        texture = GetComponent<UITexture>();
        texture.uvRect = new Rect(0, 0, 0, 0);
    }
	
	void FixedUpdate()
    {
		offset += Time.deltaTime * scrollSpeed;
		
		texture.uvRect = new Rect(offset, 0, 1, 1);
    }

}

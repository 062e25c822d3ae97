/*
 * Scrolls the nine textures named Season 0 - Texture 0 through 8 sideways. Each uvRect x offset
 * advances at Speed per second from its starting scene value.
 */
using UnityEngine;
using System.Collections.Generic;

public class Season0Animation : MonoBehaviour
{
    private List<UITexture> backgroundTextures = new List<UITexture>();
    private List<float> backgroundTexturesOffset = new List<float>();
	
	public float Speed = 1f;

    void Awake()
    {
		for (int i = 0; i < 9; i++)
		{
            backgroundTextures.Add(GameObject.Find("Season 0 - Texture " + i).GetComponent<UITexture>());
			backgroundTexturesOffset.Add(backgroundTextures[i].uvRect.x);
		}
    }
	
	void FixedUpdate()
    {
		for (int i = 0; i < backgroundTextures.Count; i++)
		{
			// All textures share one Speed, so their starting offsets stay the same distance
			// apart.
			backgroundTexturesOffset[i] += Time.deltaTime * Speed;
			
			backgroundTextures[i].uvRect = new Rect(backgroundTexturesOffset[i], 0, 1, 1);
		}
    }

}

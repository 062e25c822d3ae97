/*
 * Holds the next scene's name and survives scene changes.
 */
using UnityEngine;

public class LoadingConfiguration : MonoBehaviour
{
	[HideInInspector]
	public string NextSceneName;

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}

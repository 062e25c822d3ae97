/*
 * Runs on the loading screen. It reads the target scene name from LoadingConfiguration and may
 * show an ad to players without a premium account. It then loads the scene asynchronously and
 * holds activation until loading is done and no ad is showing. GetProgress exposes the load
 * progress.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class LoadingControl : MonoBehaviour
{
	private LoadingConfiguration loadingConfiguration;
	
	private string SceneName = string.Empty;
	
	private bool configured;
	private bool asyncLoaded;
	
	private AsyncOperation nextSceneAsync = new AsyncOperation();
	private UISprite background_Sprite;

    void Awake()
    {
		//Find Loading Configuration
		loadingConfiguration = GameObject.Find("Loading Configuration").GetComponent<LoadingConfiguration>();
		
		//Find Background
		background_Sprite = GameObject.Find("Background").GetComponent<UISprite>();
		background_Sprite.color = GameData.GetGameBackgroundColor();
    }

    void Start()
    { 
		SceneName = loadingConfiguration.NextSceneName;

        if (!ConfigurationData.GetPremiumAccount())
        {
			//Add Counts
		    GameData.AddPublicityCount();

            // The ad shows only when the count reads zero right after AddPublicityCount.
            if (GameData.GetPublicityCount() == 0)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
            }
        }
    }
	
	void Update()
	{	
		// Nothing advances while an ad is on screen, so the next scene is not activated over it.
		if (!Advertisement.isShowing)
		{
			//Start Async Load
			if (!configured && Application.loadedLevelName == "Loading Screen")
			{
				configured = true;
				StartCoroutine(DelayToActiveScene(0.1f));
			}
			//Allow Scene Active when Load Progress Reached 
			else if (asyncLoaded && nextSceneAsync.progress > 0.8f)
			{
				nextSceneAsync.allowSceneActivation = true;
			}
		}
	}
		
    //Wait Before Loading
	private IEnumerator DelayToActiveScene(float secs) 
	{
		yield return new WaitForSeconds(secs);
		
		//Load Scene Async
		nextSceneAsync = Application.LoadLevelAsync(SceneName);
		
		//Destroy Configuration
		Destroy(loadingConfiguration.gameObject);
		
		//Hold Scene Activation
		asyncLoaded = true;
		nextSceneAsync.allowSceneActivation = false;
	}

    // Return Async Progress
    public float GetProgress()
    {
        return nextSceneAsync.progress;
    }
}

/*
 * Loads the scene named by the sceneName enum asynchronously and mirrors its progress on a fill
 * image. Start launches the coroutine at once, and LoadScene can launch it again. Update polls the
 * shared static operation each frame and fills the bar, snapping to full once progress reaches
 * 0.9.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour
{
	/// <summary>
	/// This is static, so a second LoadLevelAsync call, or a second instance, replaces the
	/// operation that Update polls.
	/// </summary>
	private static AsyncOperation sceneLoadingOperation = null;
	private float menuLoadTime = 0f;
	public GameObject missionLoadingProgressBar;
	private static GameObject load;

	public bool isLoad = false; 

	public  SceneToLoad sceneName;


	void Start()
	{
		StartCoroutine (LoadLevelAsync ());
	}

	public void LoadScene()
	{
		StartCoroutine(LoadLevelAsync());
	}

	public IEnumerator LoadLevelAsync()
	{
		print ("LoadLevelAsync:");
		// The enum member's text must equal a scene name included in the build.
		sceneLoadingOperation = Application.LoadLevelAsync (sceneName.ToString());
		sceneLoadingOperation.allowSceneActivation = true;

		print ("SceneLoading:"+sceneName.ToString ());

		// The loop ends at the 0.9 threshold Unity uses for a finished load that is awaiting
		// activation, or once the operation reports done.
		while (!sceneLoadingOperation.isDone && sceneLoadingOperation.progress < 0.9f)
		{
			menuLoadTime += Time.deltaTime;

			// Wait a frame and let the thing run
			yield return 0;
		}
	}

	void Update()
	{
		if (sceneLoadingOperation == null)
			return;
		
		// Progress reaching 0.9 is treated as complete, so the bar shows full rather than stopping
		// at 90%.
		if (sceneLoadingOperation.progress >= 0.9f) {
			missionLoadingProgressBar.GetComponent<Image>().fillAmount = 1;
			this.isLoad = true;
		} else {			
			missionLoadingProgressBar.GetComponent<Image>().fillAmount = sceneLoadingOperation.progress;
		}

		print ("SceneLoadingProgress:"+sceneLoadingOperation.progress);
		if (this.isLoad) {
			sceneLoadingOperation.allowSceneActivation = true;
		}
	}
}

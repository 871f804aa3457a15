/*
 * Shows a loading screen: Start prepares files and localization, picks a random tip, starts
 * data-file downloads and loads the pool, feeding its progress to the bar. Once pool progress is
 * exactly 1, LoadMainLevel loads the Main scene asynchronously and drives the bar from it.
 */
using Subsystems.Dlc;
using UnityEngine;
using System.Collections;
using Subsystems;
using Util;

public class GameLoader : MonoBehaviour
{
	public UIProgressBar progressBar;
	public UILabel tipLabel;

	private string m_LevelName = "Main";

	void Start ()
	{
        GameUtils.InitFileStruture();
        Localization.LoadCSV(ResourceManager.LoadDataFileAsByteArray("Localization"), false);
        LoadRandomTip();

        StartCoroutine(ResourceManager.DownloadDataFiles(false, null));
        PersistentConditions.CanDownloadDataFiles(true);

        Pool.Init(false);
	    Pool.Load(progress =>
	    {
	        SetProgress(progress);
	        if (progress == 1f)
	            StartCoroutine(LoadMainLevel());
	    });
	}

	void SetProgress (float value)
	{
		progressBar.value = value;
	}

	IEnumerator LoadMainLevel ()
	{
		AsyncOperation operation = Application.LoadLevelAsync (m_LevelName);
		operation.allowSceneActivation = false;

		while (!operation.isDone) {
			// Scene progress is mapped onto the bar's upper half, 0.5 to 1; progress 0.4 shows
			// 0.7.
			SetProgress (operation.progress / 2f + 0.5f);
			// With activation held back, Unity stops progress at 0.9, so the bar is filled and
			// activation allowed after a short pause.
			if (operation.progress >= 0.9f) {
				SetProgress (1);
				yield return new WaitForSeconds (0.1f);
				operation.allowSceneActivation = true;
			}
			yield return null;
		}
	}

	void CheckLevelLoad ()
	{
        if (Application.loadedLevelName != m_LevelName)
            return;

        CancelInvoke("CheckLevelLoad");
	}

    void LoadRandomTip ()
    {
        int firstMissingTip = 1000;
        // Tips must be numbered without gaps from TIP_001; the first missing number ends the
        // count. With TIP_001 to TIP_005, firstMissingTip is 6 and the pick is 1 to 5.
        for (int i = 1; i < 1000; ++i)
        {
            if (!Localization.Exists("TIP_" + i.ToString("D3")))
            {
                firstMissingTip = i;
                break;
            }
        }

        // The int overload of Random.Range excludes its upper bound, so firstMissingTip itself is
        // never picked.
        tipLabel.text = Localization.Get("TIP_" + Random.Range(1, firstMissingTip).ToString("D3"));
    }
}

/*
 * Plays a Unity Ads "video" placement, then loads scene "167" when the ad finishes or is skipped;
 * a failed ad reloads the current scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class AdThenLevel167 : MonoBehaviour
{
    
    public void ShowAds()
    {
        // When no ad is ready, nothing plays and the callback never runs, so no scene loads at
        // all.
        if (Advertisement.IsReady())
        {

            Advertisement.Show("video", new ShowOptions { resultCallback = HandleAdResult });
        }
    }
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                LoadLevel();

                break;

            case ShowResult.Skipped:
                LoadLevel();
                break;

            case ShowResult.Failed:
                Application.LoadLevel(Application.loadedLevel);

                break;



        }
    }

    public void LoadLevel()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("167");
    }
}

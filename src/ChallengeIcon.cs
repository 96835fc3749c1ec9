/*
 * Opens and closes the panel named "ChallengePanel" and plays the "UIClick" sound. The static
 * IsVisible flag makes a repeat open request do nothing. MelonScript reads the same flag to block
 * melon clicks while the panel is up. Closing always hides the panel and plays the sound.
 */
using UnityEngine;

public class ChallengeIcon : MonoBehaviour
{
    public static bool IsVisible = false;

    public void ShowChallengePanel()
    {
        if (!IsVisible)
        {
            IsVisible = true;
            GameObject ChallengeIconPanel = GameObject.Find("ChallengePanel");
            dfPanel ChallengePanel = ChallengeIconPanel.GetComponent<dfPanel>();
            ChallengePanel.Show();

            AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
            UIClick.Play();
        }
    }

    public void RemoveChallengePanel()
    {
         IsVisible = false;
        GameObject ChallengeIconPanel = GameObject.Find("ChallengePanel");
        dfPanel ChallengePanel = ChallengeIconPanel.GetComponent<dfPanel>();
        ChallengePanel.Hide();

        AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
        UIClick.Play();
    }
}

using UnityEngine;

/// <summary>
/// IsVisible is static and is read by MelonScript to block fruit taps while the panel is open.
/// </summary>
public class ChallengeIcon : MonoBehaviour
{
    public static bool IsVisible = false;

    public void ShowChallengePanel()
    {
        // A second show call does nothing and plays no sound.
        if (!IsVisible)
        {
            IsVisible = true;
            GameObject challengePanel = GameObject.Find("ChallengePanel");
            dfPanel ShopPanel = challengePanel.GetComponent<dfPanel>();
            ShopPanel.Show();

            AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
            UIClick.Play();
        }
    }

    public void RemoveChallengePanel()
    {
         // Hiding always clears the flag and plays the click, even if the panel was already
         // hidden.
         IsVisible = false;
        GameObject challengePanel = GameObject.Find("ChallengePanel");
        dfPanel ShopPanel = challengePanel.GetComponent<dfPanel>();
        ShopPanel.Hide();

        AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
        UIClick.Play();
    }
}

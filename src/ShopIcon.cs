/*
 * Opens and closes the panel named "UpgradesPanel" and plays the "UIClick" sound. The static
 * IsVisible flag makes a repeat open request do nothing. MelonScript reads the same flag to ignore
 * melon clicks while the shop is open. Closing always hides the panel and plays the sound.
 */
using UnityEngine;

public class ShopIcon : MonoBehaviour
{
    public static bool IsVisible = false;

    public void ShowUpgradesPanel()
    {
        if (!IsVisible)
        {
            IsVisible = true;
            GameObject ShopIconPanel = GameObject.Find("UpgradesPanel");
            dfPanel ShopPanel = ShopIconPanel.GetComponent<dfPanel>();
            ShopPanel.Show();

            AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
            UIClick.Play();
        }
    }

    public void RemoveUpgradesPanel()
    {
        IsVisible = false;
        GameObject ShopIconPanel = GameObject.Find("UpgradesPanel");
        dfPanel ShopPanel = ShopIconPanel.GetComponent<dfPanel>();
        ShopPanel.Hide();

        AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
        UIClick.Play();
    }
}

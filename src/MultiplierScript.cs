/*
 * Centres its label horizontally 10 units above the bottom of the screen, waits one second, then
 * fades it by 0.01 per frame and destroys the object once it is fully transparent, about 100
 * frames later.
 */
using UnityEngine;
using System.Collections;

public class MultiplierScript : MonoBehaviour {

    dfLabel label;
    bool StartFade = false;

	IEnumerator Start()
    {
        label = GetComponent<dfLabel>();
        dfGUIManager manager = label.GetManager();
        Vector3 screenSize = manager.GetScreenSize();
        Vector3 halfScreenSize = manager.GetScreenSize() / 2;
        label.RelativePosition = new Vector3(halfScreenSize.x - label.Width / 2, screenSize.y - (10f + label.Height));

        yield return new WaitForSeconds(1f);

        StartFade = true;
    }

    void Update()
    {
        if (StartFade == true) {
            label.Opacity = label.Opacity - 0.01f;
            if (label.Opacity <= 0) { Destroy(gameObject); }
        }
    }
}

/*
 * Centres its label horizontally at a y of 80 plus its own height, waits one second, then fades
 * the label out and destroys its object.
 */
using System.Collections;
using UnityEngine;

public class EndChallengeLabelScript : MonoBehaviour
{
    bool StartFade;
    dfLabel label;

    IEnumerator Start()
    {
        label = GetComponent<dfLabel>();
        var manager = label.GetManager();

        Vector3 halfScreenSize = manager.GetScreenSize() / 2f;
        label.RelativePosition = new Vector3(halfScreenSize.x - label.Width / 2, 80 + label.Height);

        yield return new WaitForSeconds(1);
        StartFade = true;
    }

    void Update()
    {
        if (StartFade)
        {
            // The fade is 0.01 per frame, so it takes about 100 frames, near 1.7 s at 60 fps.
            label.Opacity -= .01f;
            if (label.Opacity <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}

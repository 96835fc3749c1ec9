//------------------------------------------------
//
//  Because there is no overall combat text manager
//  I just used a one off way to output damage text... 
//
//------------------------------------------------

using UnityEngine;

public class CombatTextScript : MonoBehaviour
{
    /// <summary>
    /// Initializes the target position for the doTweenPosition
    /// </summary>
    void Start()
    {
        // Get the dfControl attached to this object:
        var control = GetComponent<dfControl>();
        var manager = control.GetManager();

        // Calculate starting position at center of screen
        Vector3 startPos = manager.GetScreenSize() / 2f;
        // Half the width is subtracted so the text is centred horizontally. Y stays at mid-screen.
        startPos -= new Vector3(control.Width / 2f, 0f);

        // With int arguments the maximum is exclusive, so X falls in -100..99 and Y in -50..49.
        float XRandom = UnityEngine.Random.Range(-100, 100);
        float YRandom = UnityEngine.Random.Range(-50, 50);

        control.RelativePosition = startPos;
        control.RelativePosition += new Vector3(XRandom , YRandom);

        // set up the position target with the X value of the start pos, Y value of the end position
        dfTweenVector3 doTweenPosition = GetComponent<dfTweenVector3>();
        // Keeping x makes the text rise straight up. Only y and z come from the prefab's end
        // value.
        doTweenPosition.EndValue = new Vector3(control.RelativePosition.x, doTweenPosition.EndValue.y, doTweenPosition.EndValue.z);
    }

    // Update is called once per frame
    void Update ()
    {
        dfTweenVector3 doTweenPosition = GetComponent<dfTweenVector3>();
        // The object is destroyed as soon as the tween is no longer playing.
        if (!doTweenPosition.IsPlaying)
            Destroy(gameObject);
    }
}

// Replacement of the Daikon Forge GUI controls: a tween that moves its control's RelativePosition to EndValue.
using System.Collections;
using UnityEngine;

public class dfTweenPlayableBase : MonoBehaviour
{
}

public class dfTweenVector3 : dfTweenPlayableBase
{
    public Vector3 EndValue;
    public float StartDelay;
    public float Length = 1;

    public bool IsPlaying { get; private set; }

    // Plays by itself from its object's start: waits StartDelay, moves over Length seconds, then stops.
    IEnumerator Start()
    {
        IsPlaying = true;
        yield return new WaitForSeconds(StartDelay);
        dfControl control = GetComponent<dfControl>();
        Vector3 from = control.RelativePosition;
        for (float time = 0; time < Length; time += Time.deltaTime)
        {
            control.RelativePosition = from + (EndValue - from) * (time / Length);
            yield return null;
        }
        control.RelativePosition = EndValue;
        IsPlaying = false;
    }
}

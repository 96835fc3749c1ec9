using UnityEngine;

/// <summary>
/// Fields for setting melon values or clearing saved prefs from the inspector.
/// </summary>
public class PlayerPrefManager : MonoBehaviour
{

    public bool ClearPlayerPrefs;

    public float AddMelons;
}

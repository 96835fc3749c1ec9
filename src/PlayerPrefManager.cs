using UnityEngine;

/// <summary>
/// Fields for setting melon values or clearing saved prefs from the inspector.
/// </summary>
public class PlayerPrefManager : MonoBehaviour
{

    public bool ClearPlayerPrefs;

    public float AddMelons;

    // A ticked ClearPlayerPrefs or a non-zero AddMelons is carried out once, then reset.
    void Update()
    {
        if (ClearPlayerPrefs) { PlayerPrefs.DeleteAll(); ClearPlayerPrefs = false; }
        if (AddMelons != 0) { ClickerManager.AddCustomMelonAmount(AddMelons); AddMelons = 0; }
    }
}

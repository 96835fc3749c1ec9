/*
 * Puts the key, axis and mouse queries of Unity's Input class behind an interface, so other
 * implementations can supply them.
 */
using UnityEngine;

public interface IInputAdapter
{

    bool GetKeyDown(KeyCode key);

    bool GetKeyUp(KeyCode key);

    float GetAxis(string axisName);

    Vector2 GetMousePosition();

    bool GetMouseButton(int button);

    bool GetMouseButtonDown(int button);

    bool GetMouseButtonUp(int button);
}

/*
 * Spins its object around Z at 50 degrees per second, scaled by deltaTime.
 */
using UnityEngine;

public class RayScript : MonoBehaviour
{
    void Update ()
    {
        transform.eulerAngles += new Vector3(0, 0, 50) * Time.deltaTime;
    }
}

/*
 * Vertical alignment options. Top is the default, with value zero.
 */
using UnityEngine;

public enum dfVerticalAlignment
{
    Top,
    Middle,
    Bottom
}

/*
 * Bit flags. All = 15 combines Top, Bottom, Left and Right (1+2+4+8).
 */
using UnityEngine;

[System.Flags]
public enum dfAnchorStyle
{
    Top = 1,
    Bottom = 2,
    Left = 4,
    Right = 8,
    All = 15,
    CenterHorizontal = 64,
    CenterVertical = 128,
    Proportional = 256,
    None = 0
}

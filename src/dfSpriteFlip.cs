/*
 * Bit flags, so FlipHorizontal | FlipVertical (3) flips both axes.
 */
using UnityEngine;
using System;

[Flags]
public enum dfSpriteFlip
{
    None        = 0,
    FlipHorizontal      = 1,
    FlipVertical        = 2
}

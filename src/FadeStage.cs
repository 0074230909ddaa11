/*
 * Names four int-backed stages for fading toward black or transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public enum FadeStage : int
{
    GoingToBlack,
    GoingToTransparent,
    Waiting,
    Stopped
}

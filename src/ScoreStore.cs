/*
 * Holds one static score per level, shared by every script for the whole run.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class ScoreStore : UnityEngine.MonoBehaviour
{
    public static int level1Score;
    public static int level2Score;
    public static int level3Score;
    public static int level4Score;
    public static int level5Score;
}

/*
 * Copies ScoreStore.level3Score into the inspector-visible savedScore field every frame.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class SavedScoreTracker : UnityEngine.MonoBehaviour
{
    public int savedScore;
    public virtual void Update()
    {
        savedScore =  ScoreStore.level3Score;
    }
}

/*
 * Calls llam once, on the first Update, then latches llamcalled so later frames skip it; llam is
 * empty and virtual.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class onetimeTrigger : UnityEngine.MonoBehaviour
{
    private  bool llamcalled;
    public virtual void Update()
    {
        if (!this.llamcalled)
        {
            this.llam();
            this.llamcalled = true;
        }
    }
    public virtual void  llam()
    {
    }
}

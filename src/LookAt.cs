/*
 * Aims this object at target every frame, then optionally clears single rotation components.
 * Update first sets the whole rotation with LookAt, then handles x, y and z in that order. Each
 * step reads the rotation that the step before wrote back, so the three checks build on one
 * another. A false flag sets only that component to zero and leaves w and the other two as they
 * are.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{

    public Transform target;
    /// <summary>
    /// Each flag left true keeps that component of the aimed rotation; a flag set false zeroes that
    /// component again on every frame.
    /// </summary>
    public bool Ytester = true, Xtester = true, Ztester = true;

    void Update()
    {
        transform.LookAt(target);
        // Each true branch writes back the component LookAt produced. Only the false branches
        // change the rotation.
        float newXRotation;
        Quaternion newXAngle;
        float newYRotation;
        Quaternion newYAngle;
        float newZRotation;	
        Quaternion newZAngle;
       if(Xtester)
        {
            newXRotation = transform.rotation.x;
            newXAngle = transform.rotation;
            newXAngle.x = newXRotation;
            transform.rotation = newXAngle;
        }
        else
        {
            // These are raw quaternion components, not Euler angles in degrees, so zeroing x is
            // not the same as zeroing the rotation about the x axis.
            newXRotation = 0;
            newXAngle = transform.rotation;
            newXAngle.x = newXRotation;
            transform.rotation = newXAngle;
        }

        if(Ytester)
        {
            newYRotation = transform.rotation.y;
            newYAngle = transform.rotation;
            newYAngle.y = newYRotation;
            transform.rotation = newYAngle;
        }
        else
        {
            newYRotation = 0;
            newYAngle = transform.rotation;
            newYAngle.y  = newYRotation;
            transform.rotation = newYAngle;
        }

        if(Ztester)
        {
            newZRotation = transform.rotation.z;
            newZAngle = transform.rotation;
            newZAngle.z = newZRotation;
            transform.rotation = newZAngle;
        }
        else
        {
            newZRotation = 0;
            newZAngle = transform.rotation;
            newZAngle.z = newZRotation;
            transform.rotation = newZAngle;
        }

    }
}

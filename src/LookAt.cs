using UnityEngine;

public class LookAt : MonoBehaviour
{

    public Transform target;
    public bool Ytester = true, Xtester = true, Ztester = true;

    /// <summary>
    /// After facing the target, each axis flag either keeps or zeroes one raw quaternion component
    /// (x, y or z), not an Euler angle.
    /// </summary>
    void Update()
    {
        transform.LookAt(target);
        // xxx refers to the same transform, so each true branch writes back the component LookAt
        // produced. Only the false branches change the rotation.
        Transform xxx = transform;
        float newXRotation;
        Quaternion newAngle;
        float newYRotation;
        Quaternion yyy;
        float newZRotation;	
        Quaternion zzz;
       if(Xtester)
        {
            newXRotation = xxx.rotation.x;
            newAngle = transform.rotation;
            newAngle.x = newXRotation;
            transform.rotation = newAngle;
        }
        else
        {
            // This sets the quaternion's x component to 0. It does not zero the rotation around
            // the x axis in degrees.
            newXRotation = 0;
            newAngle = transform.rotation;
            newAngle.x = newXRotation;
            transform.rotation = newAngle;
        }

        if(Ytester)
        {
            newYRotation = xxx.rotation.y;
            yyy = transform.rotation;
            yyy.y = newYRotation;
            transform.rotation = yyy;
        }
        else
        {
            newYRotation = 0;
            yyy = transform.rotation;
            yyy.y  = newYRotation;
            transform.rotation = yyy;
        }

        if(Ztester)
        {
            newZRotation = xxx.rotation.z;
            zzz = transform.rotation;
            zzz.z = newZRotation;
            transform.rotation = zzz;
        }
        else
        {
            newZRotation = 0;
            zzz = transform.rotation;
            zzz.z = newZRotation;
            transform.rotation = zzz;
        }

    }
}

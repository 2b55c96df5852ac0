/*
 * Moves this object, typically a camera, toward target plus a fixed offset, and turns it to face
 * the target. It runs in LateUpdate so it follows after the target has moved that frame, and it
 * does nothing while target is unset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SmoothFollow2 : MonoBehaviour
{
    public UnityEngine.Transform target;
    public UnityEngine.Vector3 distance;
    public float rotationDamping;
    public float translateDamping;
    public virtual void LateUpdate()
    {
        if (target)
        {
            UnityEngine.Vector3 destination = target.position + distance;
            UnityEngine.Quaternion dest_rotation = UnityEngine.Quaternion.LookRotation(target.position - this.transform.position);
            UnityEngine.Vector3 position = this.transform.position;
            UnityEngine.Quaternion rotation = this.transform.rotation;
            // Each frame closes a fraction deltaTime × damping of the remaining gap. At 50 fps
            // with damping 3, that is 0.06 of the gap, so the object eases in without exactly
            // arriving. The rotation faces the target from the current position, not the
            // destination.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(rotation, dest_rotation, UnityEngine.Time.deltaTime * rotationDamping);
            this.transform.position = UnityEngine.Vector3.Lerp(position, destination, UnityEngine.Time.deltaTime * translateDamping);
        }
    }
    public virtual void Main()
    {
    }
    public SmoothFollow2()
    {
        rotationDamping = 3f;
        translateDamping = 3f;
    }
}

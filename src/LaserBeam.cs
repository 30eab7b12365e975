/*
 * Each frame casts an unlimited ray forward from LaserOrigin and moves LaserTarget to the first
 * hit point; with no hit, the target stays where it was.
 */
using System;
using UnityEngine;

[Serializable]
public class LaserBeam : MonoBehaviour
{
    public Transform LaserOrigin;

    public Transform LaserTarget;

    public LaserBeam()
    {
    }

    public void Update()
    {
        Ray ray = new Ray(this.LaserOrigin.transform.position, this.LaserOrigin.transform.forward);
        RaycastHit hitInfo;

        if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity))
        {
            this.LaserTarget.transform.position = hitInfo.point;
        }
    }
}

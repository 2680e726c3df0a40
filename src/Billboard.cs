/*
 * Each frame turns this object toward the main camera, passing world down as the up hint.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(Camera.main.transform.position, -Vector3.up);
    }
}

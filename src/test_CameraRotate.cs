/*
 * Each physics step aims this object at focal, then moves it turn units along its own X axis.
 */
using UnityEngine;

public class test_CameraRotate : MonoBehaviour
{


    public Transform focal;
    public float turn;

    void FixedUpdate()
    {
        transform.LookAt(focal);
        transform.Translate(turn, 0, 0);
    }
}

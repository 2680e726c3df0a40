/*
 * Destroys this object delay seconds after it starts; a delay of zero destroys it at the end of
 * the current frame.
 */
using UnityEngine;

public class TimedSelfDestruct : MonoBehaviour
{
    public float delay = 0f;
    void Start()
    {
        Destroy(this.gameObject, delay);
    }
}

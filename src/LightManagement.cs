/*
 * Runs a timed power cut. One coroutine sets the "off" bool right away on the animator of every
 * object tagged "Lâmpada", and a second, started at the same moment, clears it after
 * outtageDuration seconds.
 */
using UnityEngine;

public class LightManagement : MonoBehaviour //Possui uma variável chamada também a partir do inspector para definir o tempo de queda de energia - power outtage
{
    public float outtageDuration = 10;
    public AudioClip outtageRecoverSFX;
    public void item_powerOuttage()
    {
        StartCoroutine(SetLights(true,0));
        // Both coroutines start at once, so the second delay counts from this call, not from when
        // the lights went off; each coroutine plays outtageRecoverSFX when it fires.
        StartCoroutine(SetLights(false, outtageDuration));
    }

    System.Collections.IEnumerator SetLights(bool setOff, float delay)
    {
        yield return new WaitForSeconds(delay);
        GameManagement.GeneralAudioSource.PlayOneShot(outtageRecoverSFX);
        GameObject[] lightsOn = GameObject.FindGameObjectsWithTag("Lâmpada");
        if(lightsOn != null)
        {
            foreach(GameObject lights in lightsOn)
            {
                Animator lightBulb = lights.GetComponent<Animator>();
                if (setOff == true)
                {
                    lightBulb.SetBool("off",true);
                }
                else
                {
                    lightBulb.SetBool("off", false);
                }
            }
        }
    }
}

/*
 * Menu button handlers. Scene loads and quitting first set the overlay animator's state to 1, then
 * a coroutine waits one second before acting, which gives the fade time to play. Menu switches go
 * through the shared static canvas animator, and audio plays on this object's own AudioSource.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Click_Button : MonoBehaviour
{
    public bool cooldown;

    public Animator overlayAnimator;

    //Main Menu Buttons
    public void LoadScene(int sceneID) //Aplica uma fade para trocar de cena
    {
        overlayAnimator.SetInteger("state", 1);
        StartCoroutine(DelayedAction(1, 1f, sceneID));

    }
    public void ChangeMenu(int menuID) //Troca de menu na página de credits
    {
        MenuManagement.canvasAnimator.SetInteger("state", menuID);
    }
    //Game Buttons
    public void CloseGame() //Fecha o jogo definitivamente
    {
        overlayAnimator.SetInteger("state", 1);
        StartCoroutine(DelayedAction(2, 1f, 0));
    }
    public void PlayAudio(AudioClip audioClip)
    {
        AudioSource audioSourceLocal = GetComponent<AudioSource>();
        audioSourceLocal.clip = audioClip;
        audioSourceLocal.Play();
    }
    /// <summary>
    /// An actionId of 1 loads the scene whose build index is additionalInfo, and 2 quits; any other
    /// id does nothing after the wait.
    /// </summary>
    IEnumerator DelayedAction(int actionId, float delay, int additionalInfo)
    {
        yield return new WaitForSeconds(delay);
        switch (actionId)
        {
            case 1:
                SceneManager.LoadScene(additionalInfo);
                break;
            case 2:
                Application.Quit();
                break;
        }
    }
    IEnumerator useCooldown()
    {
        yield return new WaitForSeconds(2);
        cooldown = false;
    }
}

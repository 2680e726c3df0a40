using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class GameManagement : MonoBehaviour //GERENCIA A CENA
{
    public Animator overlay;

    public Animator exitAccess;

    public Animator exitDoor;

    /// <summary>
    /// Set in Start from an object named AUDIOSOURCE; other scripts use it only after this runs.
    /// </summary>
    public static AudioSource GeneralAudioSource; //Use this to play sfx as oneshots so if you destroy a game object the sound still keeps playing

    /// <summary>
    /// Static so the ending scene can read it after this scene is unloaded.
    /// </summary>
    public static bool victory; //Use victory as a requirement for the final scene to play different classifications of endings

    private bool dayOver; //Dia já terminou, a transição já foi chamada

    void Start()
    {
        victory = false;

        GeneralAudioSource = GameObject.Find("AUDIOSOURCE").GetComponent<AudioSource>();
    }

    public void KeyUse() //Ativa Acesso A Porta
    {
        exitAccess.SetInteger("state", 1);
        // Door animation starts one second after the access panel so the two animations play in
        // sequence.
        StartCoroutine(DoorOpen());
    }

    public IEnumerator DoorOpen() //Abrindo porta; dependencia no script inventário
    {
        yield return new WaitForSeconds(1);
        exitDoor.SetInteger("state", 1);
    }

    /// <summary>
    /// The door's state 2 marks the exit as used; TimeOver checks it to avoid leaving twice.
    /// </summary>
    public void UseExit() //Usa a porta de saida, chamado quando jogador passa no estado 1 da porta (pronta para uso)
    {
        exitDoor.SetInteger("state",2);
        victory = true;
        StartCoroutine(Transition());
    } 
    /// <summary>
    /// Timer calls this every physics step once time hits zero, so the state 2 guard and dayOver
    /// stop transitions repeating, in both the exit and the failure branches.
    /// </summary>
    public void TimeOver() //Tempo acabou, ou chama a saida ou termina o dia
    {
        if (exitDoor.GetInteger("state") != 2 && !dayOver)
        {
            dayOver = true;
            if(exitDoor.GetInteger("state") == 1)
            {
                UseExit();
            }
            else
            {
                victory = false;
                StartCoroutine(Transition());
            }
        }
    }

    //Triggers scene change, used when the player decides to go outside

    public IEnumerator Transition()
    {
        // Two seconds before the fade, then two more before loading scene index 2, the ending
        // scene.
        yield return new WaitForSeconds(2);
        overlay.SetInteger("state", 2);
        StartCoroutine(SceneTransition());
    }

    public IEnumerator SceneTransition()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(2);
    }
}

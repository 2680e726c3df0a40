using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each click toggles the animator "state" between 0 and 1, except the exit prop.
/// </summary>
public class Click_Prop : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler //ATIVA ANIMAÇÕES DOS ELEMENTOS EM CENA - REALIZA AÇÕES ESPECIFICAS PARA ESSES ELEMENTOS (TOCAR UM SOM, ABRIR UM ZÍPER, FECHAR UM ZÍPER, CHECAR SE É A PORTA E, CASO FOR, CHAMA A SAÍDA)
{
    public Animator animator;

    public ParticleSystem mouseHoverParticles;
    public AudioClip interactionSFX;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (interactionSFX != null)
        {
            GameManagement.GeneralAudioSource.PlayOneShot(interactionSFX);
        }
        // Matches the object name exactly, so renaming the exit object in the scene silently
        // breaks leaving the room.
        if (name == "SAÍDA" && animator.GetInteger("state") == 1)
        {
            GameObject gameManager = GameObject.Find("GAMEMANAGER");
            GameManagement gameManagement = gameManager.GetComponent<GameManagement>(); //Activates exit sequence
            gameManagement.UseExit();
        }
        else if (animator.GetInteger("state") == 0)
        {
            animator.SetInteger("state", 1);
            
        }
        else
        {
            animator.SetInteger("state", 0);
        }
    }
    /// <summary>
    /// Needs a hover particle system assigned; hovering only toggles emission, never starts or
    /// stops the system.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        var emission = mouseHoverParticles.emission;
        emission.enabled = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        var emission = mouseHoverParticles.emission;
        emission.enabled = false;
    }
}

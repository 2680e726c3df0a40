using UnityEngine;

public class AnimationAdditionals : MonoBehaviour
{
    public void playClip(AudioClip audioClip)
    {
        if (audioClip != null)
        {
            // Plays through the shared source so the sound survives this object's animation
            // ending; a null clip is skipped silently.
            GameManagement.GeneralAudioSource.PlayOneShot(audioClip);
        }
    }
    //Ela serve apenas pra tocar sons de segundo plano que eu uso apenas com o animator, como os sons da boneca de treino e do sprite da porta quebrando
}

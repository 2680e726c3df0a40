using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HumorVariables : MonoBehaviour
{
    /// <summary>
    /// Starts at 50 and is reset only when the active scene is named "Game".
    /// </summary>
    public static float humor = 50; //Static is used so the value stays stored even after the intro is finished

    public Image moodBar;

    public Animator animator;
    public Animator portraitAnimator;

    float scaleChange;

    /// <summary>
    /// Thresholds are checked from highest down, so 75 picks state 2 and 100 or more picks state 1.
    /// </summary>
    public void moodChange() //Mudança de humor do personagem - Muda a expressão facial e a barra de humor
    {
        if (humor >= 100) //Feliz
        {
            portraitAnimator.SetInteger("state", 1);
            animator.SetInteger("state", 1);
        }
        else if (humor >= 75) //Empolgado
        {
            portraitAnimator.SetInteger("state", 2);
            animator.SetInteger("state", 2);
        }
        else if (humor >= 50) //Animado
        {
            portraitAnimator.SetInteger("state", 3);
            animator.SetInteger("state", 3);
        }
        else if (humor >= 25) //Normal
        {
            portraitAnimator.SetInteger("state", 4);
            animator.SetInteger("state", 4);
        }
        else //Triste
        {
            portraitAnimator.SetInteger("state", 5);
            animator.SetInteger("state", 5);
        }
    }

    void Start()
    {

        if (SceneManager.GetActiveScene().name == "Game")
        {
            humor = 50;
        }
    }

    void FixedUpdate()
    {
        //Humor varia dependendo da interação, mas nunca passa de 100 e nunca desce menos que 0
        if (humor < 0) 
        {
            humor = 0;
        }
        if (humor > 100)
        {
            humor = 100;
        }

        // The bar moves 0.01 per physics step toward humor/100, snapping to it when it crosses;
        // going from 0.5 to 0.75 takes 25 steps.
        if(moodBar.transform.localScale.y >= humor/100)//Esvazia ou enche a barra que representa o humor
        {
            scaleChange = -0.01f;
            moodBar.transform.localScale = new Vector2(1, moodBar.transform.localScale.y + scaleChange);

            if (moodBar.transform.localScale.y <= humor / 100) //Checa condição para ver se escala é diferente de humor, para evitar chance de barra ficar mais cheia que deveria ou enchendo indeterminadamente caso a barra atenda ao valor de humor
            {
                moodBar.transform.localScale = new Vector2(1, humor / 100);
            }
        }
        // Also runs right after the first block; once the bar is snapped to the target, the two
        // blocks balance out and it stays put.
        if (moodBar.transform.localScale.y <= humor / 100) //Esvazia ou enche a barra que representa o humor
        {
            scaleChange = 0.01f;
            moodBar.transform.localScale = new Vector2(1, moodBar.transform.localScale.y + scaleChange);

            if (moodBar.transform.localScale.y >= humor / 100) //Checa condição para ver se escala é diferente de humor, para evitar chance de barra ficar mais cheia que deveria ou enchendo indeterminadamente caso a barra atenda ao valor de humor
            {
                moodBar.transform.localScale = new Vector2(1, humor / 100);
            }
        }
    }
}

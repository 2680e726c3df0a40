using UnityEngine;

public class Timer : MonoBehaviour
{
    /// <summary>
    /// Order is seconds, minutes, hours, days; the default is 30 seconds.
    /// </summary>
    public int[] startTimer = new int[] { 30, 0, 0, 0 }; //Determina as variaveis de tempo disponíveis para o usuário
    public static int totalTime; //Guarda o tempo em segundos
    private int[] timeCounterConverted = new int[4];
    private int remainder;
    public bool tempoAumenta;
    public TextMesh[] timeDisplay = new TextMesh[4]; //0 = Segundos 1 = Minutos 2 = Horas 3 = Dias

    /// <summary>
    /// Static, so pausing affects every timer and stays set across scene loads.
    /// </summary>
    public static bool pause;

    string[] timeString = new string[4];

    public GameObject[] timerVFX = new GameObject[2];
    public GameObject[] alertVFX = new GameObject[3];

    public Animator animator;

    void Start()
    {
        totalTime = 0;
        totalTime += startTimer[0];
        totalTime += startTimer[1] * 60;
        totalTime += startTimer[2] * 3600;
        // Days use 216000 (60^3), not 86400, so the display splits time the same way; keep both in
        // step.
        totalTime += startTimer[3] * 216000; 
    }
    public void itemTimer(int id) //Chamado em itemClick, spawna efeito de partícula e analisa o item que o jogador pegou
    {
        if (id == 0)
        {
            // One item adds 600 seconds; the other removes 300, floored at 0.
            totalTime += 600;
        }
        else
        {
            totalTime -= 300;
            if (totalTime < 0)
            {
                totalTime = 0;
            }
        }
        GameObject timerVFXobj = Instantiate(timerVFX[id]);
        timerVFXobj.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    public void playAlert() //Função de tempo não foi quebrada em outro script, pois o set de tempo vai ficar aqui e alerta de tempo vai ser chamado em animação //Atualmente usado para sinalizar os alertas de tempo com um efeito de partícula e efeito sonoro
    {
        GameObject alertVFXobj;
        if (totalTime == 0)
        {
            alertVFXobj = Instantiate(alertVFX[2]);
        }
        else if (totalTime < 600)
        {
            alertVFXobj = Instantiate(alertVFX[1]);
        }
        else
        {
            alertVFXobj = Instantiate(alertVFX[0]);
        }
            alertVFXobj.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    /// <summary>
    /// One tick per physics step, so time runs at the fixed timestep rate, not real seconds unless
    /// that step is 1 s.
    /// </summary>
    void FixedUpdate() // No meu jogo o tempo anda pra trás
    {
        if (pause == false)
        {
            if (tempoAumenta == true)
            {
                totalTime += 1;
            }
            else
            {
                if (totalTime > 0)
                {
                    totalTime -= 1;
                }
            }
            // Calls TimeOver on every step while time is zero; GameManagement must handle the
            // repeat calls.
            if (totalTime <= 0) //Se tempo acabar, força a saída - se já tiver chamado a porta, sai direito - do contrário, aplica final de falha no objetivo
            {
                GameObject gameManagerObj = GameObject.Find("GAMEMANAGER");
                GameManagement gameManagement = gameManagerObj.GetComponent<GameManagement>();
                gameManagement.TimeOver();
            }
        }
        // With 3725 seconds: 0 days, 1 hour, 2 minutes, 5 seconds.
        timeCounterConverted[3] = totalTime / 216000;
        remainder = totalTime % 216000; //Em teoria, 60*60*24 = 86400 - é o valor correspondente ao número de segundos num dia enquanto conceito de tempo
        timeCounterConverted[2] = remainder / 3600;
        remainder = remainder % 3600;
        timeCounterConverted[1] = remainder / 60;
        remainder = remainder % 60;
        timeCounterConverted[0] = remainder;
        for (int i = 0; i <= timeCounterConverted.Length - 1; i++)
        {
            // Pads single digits, so 5 shows as "05".
            if (timeCounterConverted[i] < 10) //Número menor que unidimensional precisa ter 0 na frente - Não haveria a real possiblidade disso acontecer nos outros play testes, mas é uma das coisas que vou fazer aqui.
            {
                timeDisplay[i].text = "0" + timeCounterConverted[i].ToString(timeString[i]);
            }else
            {
                timeDisplay[i].text = timeCounterConverted[i].ToString(timeString[i]);
            }
        }

        for (int i = 0; i <= timeCounterConverted.Length - 1; i++) //Altera o tempo de execução da animação ao se aproximar do fim do prazo
        {
            if (totalTime <= 0)
            {
                timeDisplay[i].color = new Vector4(1, 0.3f, 0.3f, 1);
                animator.SetInteger("state", 3);
            }
             else if (totalTime < 600)
            {
                timeDisplay[i].color = new Vector4(1, 0.6f, 0.3f, 1);
                animator.SetInteger("state", 2);
            }
            else if (totalTime < 1200)
            {
                timeDisplay[i].color = new Vector4(1, 1, 0.3f, 1);
                animator.SetInteger("state", 1);
            }
            else
            {
                timeDisplay[i].color = new Vector4(0.3f, 1, 0.3f, 1);
                animator.SetInteger("state", 0);
            }
        }
    }
}

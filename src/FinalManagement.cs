/*
 * Shows the ending screen. Start asks SceneEvaluate which of seven endings applies, using the
 * static victory flag, the humor value and the inventory contents. It then fills in the title,
 * picture and text for that ending, marks it unlocked and shows how many endings remain locked.
 * The ending id also picks the music and, in Typewrite, the set of tick sounds: ids 1, 2 and 5 use
 * the good set, 3 and 4 the bad set, and 0 and 6 the neutral set. Typewrite reveals the text one
 * character per step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class FinalManagement : MonoBehaviour
{
    /// <summary>
    /// Static, so ending flags set in earlier visits to this scene stay set while the program runs;
    /// indexed by ending id 0 to 6.
    /// </summary>
    public static bool[] endingUnlocked = new bool[7];
    int sceneId;
    public Sprite[] endingImage = new Sprite[7];
    public Text titleFrame;
    public Text textFrame;
    public Text endingCountFrame;
    public Image endingImageFrame;
    string textToWrite;
    string currentText;
    /// <summary>
    /// Seconds between characters; a value shorter than a frame still gives at most one character
    /// per frame, since each step yields.
    /// </summary>
    public float textDelay = 0.001f;
    /// <summary>
    /// Seven clips per set, matching Random.Range(0,7) in Typewrite, which returns 0 to 6.
    /// </summary>
    public AudioClip[] tickGood = new AudioClip[7];
    public AudioClip[] tickBad = new AudioClip[7];
    public AudioClip[] tickNeutral = new AudioClip[7];
    public AudioSource musicPlayer;
    /// <summary>
    /// Index 0 plays for the good endings, 1 for the neutral ones and 2 for the bad ones.
    /// </summary>
    public AudioClip[] endingSong = new AudioClip[3];
    void Start()
    {
        // SceneEvaluate only reads static state here, so calling it again in each branch returns
        // the same id, and exactly one branch runs.
        if (SceneEvaluate() == 0) //Final 0
        {
            sceneId = 0;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Confinamnto em Casa!";
            textToWrite = "Ah não! D-Moon passou o resto do dia em casa por não ter conseguido encontrar seu cartão de acesso! É uma pena... Imagine a enorme quantidade de possibilidades que podem acontecer la fora! D-Moon teria que tentar de novo no dia seguinte!";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 1) //Final 1
        {
            sceneId = 1;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Um Encontro Romântico!";
            textToWrite = "Coisas do coração não se apressam! Com um bom humor e um sorriso no rosto, D-Moon lê aquela holo-mensagem gostosa, esquece memórias ruins de relacionamentos passados e embarca em um maravilhoso encontro! É tão bom assistir um cineminha juntinho com alguem que você gosta!";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 2) //Final 2
        {
            sceneId = 2;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Festa na Balada!";
            textToWrite = "Ficar em casa em um dia tão alegre? Nunca! Aproveitando os restos de sua velha maquiagem, D-Moon escolhe uma balada que havia prometido visitar a muito tempo! A noite inteira foi emocionante e D-Moon só parou depois de ouvir e dançar todas suas músicas favoritas!";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 3) //Final 3
        {
            sceneId = 3;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Dia de Faxina!";
            textToWrite = "D-Moon não teve muito humor para sair hoje, mas pos sua energia e esforço em algo que procrastinava a semanas... Uma bela faxina! Depois de exterminar pestes nojentas, organizar bagunças e encontrar muitos restos de pizza escondidos, D-Moon deu um banho em um de seus melhores amigosa, o Tchuchuquinho!";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 4) //Final 4
        {
            sceneId = 4;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Fúria no Trabalho!";
            textToWrite = "D-Moon surtou! Um humor tão péssimo se misturou com as péssimas memórias do escritório acumuladas em sua casa! O frentista do espaçoposto de gasolina não viu o galão de querosene lunar roubado... As chamas resultantes podiam ser vistas a quilômetros do escritório!É claro que nimguém se feriu... Desta vez...";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 5) //Final 5
        {
            sceneId = 5;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Game Jam Online!";
            textToWrite = "D-Moon resolveu visitar um planetinha mixuruca chamado Terra, e resolveu participar da Global Game Jam para animar os humanos, que estavam sofrendo durante uma pandemia! Na sede do Sampa Diversa, D-Moon conheceu novos amigos e aprendeu muito, gostando especialmente de participar do grupo Pelvino! O grupo espera que todos gostem do jogo que eles fizeram!";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        else if (SceneEvaluate() == 6) //Final 6
        {
            sceneId = 6;
            endingUnlocked[sceneId] = true;
            titleFrame.text = "Um dia comum...";
            textToWrite = "Um dia como qualquer outro... Um pouco chato... Um pouco legal... Nem um pouco memorável! Poxa! D-Moon pensa se talvez seu dia pudesse ter sido melhor se tivesse encontrado coisas diferentes em seu quarto! Que tipo de coisa legal poderia ter acontecido se D-Moon tivesse encontrado objetos diferentes antes de sair de casa?";
            endingImageFrame.sprite = endingImage[sceneId];
        }
        // Started after textToWrite is set, since the coroutine reads it from its first step.
        StartCoroutine(Typewrite());
        int unlockCount = 0;
        // Counts unlocked endings, including the one just set above; for example, endings 0 and 2
        // unlocked gives 2, and the frame then shows 7 - 2 = 5 still locked.
        for (int e = 0;e<=6;e++)
        {
            if (endingUnlocked[e] == true)
            {
                unlockCount += 1;
            }
        }
        unlockCount = 7 - unlockCount;
        endingCountFrame.text = unlockCount.ToString();

        
        if (sceneId == 1 || sceneId == 2 || sceneId == 5)
        {
            musicPlayer.clip = endingSong[0];
        }
        else if(sceneId == 3 || sceneId == 4)
        {
            musicPlayer.clip = endingSong[2];
        }
        else
        {
            musicPlayer.clip = endingSong[1];
        }
        musicPlayer.Play();
    }

    System.Collections.IEnumerator Typewrite()
    {
        // For text of length n, step i shows the first i + 1 characters, so the last step shows
        // the whole text.
        for (int i = 0; i < textToWrite.Length; i++)
        {
            currentText = textToWrite.Substring(0, i + 1);
            textFrame.text = currentText;
            // Draws a fresh random clip for each character, from the set chosen by sceneId.
            int sound = Random.Range(0,7);
            if (sceneId == 1 || sceneId == 2 || sceneId == 5)
            {
                GetComponent<AudioSource>().PlayOneShot(tickGood[sound]);
            }
            else if (sceneId == 3 || sceneId == 4)
            {
                GetComponent<AudioSource>().PlayOneShot(tickBad[sound]);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(tickNeutral[sound]);
            }
            yield return new WaitForSeconds(textDelay);
        }
    }

    /// <summary>
    /// The order of checks sets priority: a failed day is always ending 0; then holding two of
    /// items 13 to 15 gives ending 5 whatever the humor; then come the humor-gated sets, and
    /// anything else that reached the exit gives 6. For example, victory with humor 80 and items 4
    /// and 6 gives 2, but with humor 50 the same items give 6.
    /// </summary>
    public int SceneEvaluate() //Analisa todas as condições pra ativar os finais
    {
        if (GameManagement.victory == false)
        {
            return 0;
        }
        else if (CheckItems(13,14,15) == true) //V[1] V[0] Horizontal 
        {
            return 5;
        }
        else if (CheckItems(1,2,3) == true && HumorVariables.humor >= 75) //H[1] V[1] Horizontal
        {
            return 1;
        }
        else if (CheckItems(4,5,6) == true && HumorVariables.humor >= 75) //H[1] V[2] Horizontal
        {
            return 2;
        }
        else if (CheckItems(7,8,9) == true && HumorVariables.humor <= 25) //H[2] V[2] Horizontal
        {
            return 3;
        }
        else if(CheckItems(10,11,12) == true && HumorVariables.humor <= 25) //H[2] V[1] Horizontal
        {
            return 4;
        }
        else //Final Base - Casa sem chave
        {
            return 6;
        }
    }
    /// <summary>
    /// Each slot is compared with all three ids, so duplicate items each count. For slots {1, 3,
    /// -1, -1, -1} and ids 1, 2, 3 the count is 2 and the result is true; empty slots hold -1 and
    /// never match positive ids.
    /// </summary>
    public bool CheckItems(int item1,int item2,int item3) //Confere se o jogador adquiriu itens suficientes - Nesse caso, pelo menos dois da mesma coluna
    {
        int itemCount=0;
        for (int i = 0; i < Inventory.slotId.Length; i++)
        {
            if (Inventory.slotId[i] == item1)
            {
                itemCount++;
            }
            if (Inventory.slotId[i] == item2)
            {
                itemCount++;
            }
            if (Inventory.slotId[i] == item3)
            {
                itemCount++;
            }
        }
        if (itemCount >= 2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

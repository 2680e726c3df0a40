/*
 * Shows a popup with a typed-out remark about a found item. Write picks the text by item id with
 * SearchText, moves the popup near the mouse with PopupMove, opens it with PopupOpen, and starts
 * the Typewrite coroutine. Typewrite reveals the text one character at a time and plays a tick
 * sound for each character, with the sound set chosen by HumorVariables.humor. The Animator bool
 * "on" is the shared open flag: Write closes an open popup before reopening it, and Update closes
 * it on a left mouse click. Opening sets Timer.pause to true and closing sets it back to false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.WSA;
using Random = UnityEngine.Random;

public class WriteText : MonoBehaviour
{
    /// <summary>
    /// Text chosen by Write; Typewrite reads it, so it must be set before the coroutine starts.
    /// </summary>
    private string fullText;
    public Animator animator;

    /// <summary>
    /// Seconds between characters; a coroutine resumes at most once per frame, so very small values
    /// like the default give about one character per frame.
    /// </summary>
    public float textDelay = .001f;

    private string currentText = "";
    public Text textBox;

    public AudioSource tickAudioSource;

    /// <summary>
    /// Each tick array is indexed by a roll from 0 to 6, so each needs at least seven entries.
    /// </summary>
    public AudioClip[] tickGood = new AudioClip[7];
    public AudioClip[] tickBad = new AudioClip[7];
    public AudioClip[] tickNeutral = new AudioClip[7];

    private int tickRoll;

    /// <summary>
    /// Maps an item id to its remark; any id outside 0 to 19, including negative ids, gets the
    /// default text.
    /// </summary>
    string SearchText(int itemId)
    {
        switch (itemId)
        {
            default:
                return "Hmm... Encontrei um item, mas não sei o que é!";

            case 0: //pandora
                return "O CARTÃO!!! Agora posso sair pela porta! Hm... Será que eu deveria procurar mais coisas antes de sair?";
            
            case 1: //holograma
                return "Oh! É... É uma mensagem holográfica de um certo crush! Todos os meus 8 corações estão batendo muito rápido! <3";
            
            case 2: //tickets
                return "Tickets velhos de cinema... Acho que fui com alguém que eu gostava. Mas já faz muito tempo...";
            
            case 3: //foto ex
                return "Argh! Uma foto de ex-namoro?! Porque isso ta aqui?! Vou levar para jogar fora imediatamente!";
            
            case 4: //fones
                return "Meus foninhos de ouvido! Ah! Como eu amo a música das Lunáticas! Me da vontade de sair para dançar!";
            
            case 5: //poster azul
                return "Um poster rasgado de uma balada que fica na galáxia Sirius Blue... Será que é um lugar legal?";
            
            case 6: //batom caro
                return "Que tristeza! Que mácula! Que horror! Como vou me montar com meu batom quebrado desse jeito!?";
            
            case 7: //musica do spaceNeros
                return "Tchuchuquinho! Você está aí! Que bebê mais lindo! ECA! Você tá fedendo! Preciso te dar um banho!";
            
            case 8: //pedaco de pizza
                return "Ué, quando foi que eu comi pizza? Ah! Hoje. E ontem. E anteontem. Se esse pedaço não tivesse velho, eu o comeria agorinha mesmo!";
            
            case 9: //html escorrido
                return "O QUE?! Uma infestação de baratanídeos nebulosos! EU PRECISO FAZER UMA FAXINA URGENTE!";
            
            case 10: //chave
                return "A chave da minha nave espacial! É tão bom ter a independência de poder dirigir! E consigo chegar no trabalho super rápido!";
            
            case 11: //caneta
                return "Uma caneta do escritório... Será que vou me atrasar muito para o trabalho?";
            
            case 12: //pager
                return "Meu Pager Transestelar... 42 MENSAGENS PERDIDAS?! MEU CHEFE VAI ME ANIQUILAR!";
            
            case 13: //brinde
                return "Um lindo brinde que recebi da organização da GGJ! Que vontade de fazer um jogo com os amigos!";
            
            case 14: //ticket
                return "Um ticket de refeição que ganhei quando os eventos eram presenciais... Que saudades de uma game jam presencial!";
            
            case 15: //hd externo
                return "NÃO! MEU HD QUEIMOU?! COMO VOU TERMINAR MEU JOGO ANTES DO DOMINGO AGORA?!";
            
            case 16: //documento
                return "Um atestado médico! Agora posso legalmente me atrasar para o trabalho! Mas só um pouquinho!";
            
            case 17: //cubo
                return "Um cubo mágico! Vou tentar resolver... Quase... Olha lá... Hm... EI?! PERDI TEMPO FAZENDO ISSO!";
            
            case 18: //boleto
                return "NÃO! ESQUECI DE PAGAR O BOLETO DE ENERGIA! E agora?! Como vou enxergar? Espero que os geradores se ativem logo!";
            
            case 19: //visor
                return "Meu cyber leitor psicomagnético! Além de revelar onde estão meus trecos, consigo ler o que meu subconsciente pensa deles!";
            
        }
    }

    /// <summary>
    /// X and Y of the popup in screen pixels, filled by PopupMove.
    /// </summary>
    private float[] boxPosition = new float[2];

    public RectTransform boxTransform;

    public void Write(int itemId, GameObject textBoxObject)
    {
        // Closing first resets Timer.pause and the "on" flag before PopupOpen sets them again.
        if (animator.GetBool("on"))
        {
            PopupClose();
        }
        PopupMove();
        
        PopupOpen();
     
        fullText = SearchText(itemId);
        // Stops the typing of an earlier item, so only the new text is written to textBox.
        StopAllCoroutines();
        StartCoroutine(Typewrite());
        
       
    }

    public void PopupOpen ()
    {
        Timer.pause = true;
        
        animator.SetBool("on",true);
    }

  /// <summary>
  /// Places this object at the mouse, but when the mouse is within half the box size of a screen
  /// edge, it shifts the position by half that size away from the edge. For example, with a
  /// 1920-pixel-wide screen and a 400-pixel box, a mouse X of 1800 is past 1720, so X becomes 1600,
  /// and a mouse X of 100 is under 200, so X becomes 300.
  /// </summary>
  public void PopupMove()
  {
      if (Input.mousePosition.x > Screen.width - boxTransform.sizeDelta.x / 2)
      {
          boxPosition[0] = Input.mousePosition.x - boxTransform.sizeDelta.x / 2;
      }
      else if (Input.mousePosition.x < 0 + boxTransform.sizeDelta.x/2)
      {
          boxPosition[0] = Input.mousePosition.x + boxTransform.sizeDelta.x / 2;

      }
      else
      {
          boxPosition[0] = Input.mousePosition.x;
      }

      if (Input.mousePosition.y > Screen.height - boxTransform.sizeDelta.y/2)
      {
          boxPosition[1] = Input.mousePosition.y - boxTransform.sizeDelta.y / 2;
      }
      else if (Input.mousePosition.y < 0 + boxTransform.sizeDelta.y/ 2)
      {
          boxPosition[1] = Input.mousePosition.y + boxTransform.sizeDelta.y / 2;

      }
      else
      {
          boxPosition[1] = Input.mousePosition.y;
      }
      

      // Only this object's transform is moved; boxTransform is used just for its size, and the
      // Vector2 sets Z to 0.
      transform.position = new Vector2(boxPosition[0], boxPosition[1]);
  }

    public void PopupClose ()
    {
         Timer.pause = false;
        
         animator.SetBool("on",false);
    }


    IEnumerator Typewrite()
    {
        for (int i = 0; i < (fullText.Length); i++)
        {
            // Takes the first i+1 characters, so "Oi!" is shown as "O", "Oi", then "Oi!".
            currentText = fullText.Substring(0,i+1);
            textBox.text = currentText;
            
            // The integer Range excludes its upper bound, giving 0 to 6 to match the seven-clip
            // arrays.
            tickRoll = Random.Range(0, 7);
            // Only the exact values pick the good or bad set; any humor between 0 and 100 plays
            // neutral ticks.
            if (HumorVariables.humor == 100)
            {
                tickAudioSource.PlayOneShot(tickGood[tickRoll]);
            }
            else if (HumorVariables.humor == 0)
            {
                tickAudioSource.PlayOneShot(tickBad[tickRoll]);
            }
            else
            {
                tickAudioSource.PlayOneShot(tickNeutral[tickRoll]);
            }
            
            
            yield return new WaitForSeconds(textDelay);
        }
    }


  void Update()
  {
      // Any left click while the popup is open closes it and sets Timer.pause back to false.
      if (Input.GetMouseButtonDown (0) && animator.GetBool("on"))
      {
          PopupClose();
      }
  }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Five slots, with -1 meaning empty; static so FinalManagement can read it in the ending
    /// scene.
    /// </summary>
    public static int[] slotId=new int[] { -1, -1, -1, -1, -1 }; //Static is used so the value stays stored even after the intro is finished

    public Image[] slotIcon = new Image[5];
    /// <summary>
    /// Item ids index this array directly, so every id stored must be below 20.
    /// </summary>
    public Sprite[] itemIcon = new Sprite[20];

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Game")
        {
            for (int i = 0; i < slotId.Length; i++)
            {
                slotId[i] = -1;
            }
        }
        UpdateItemIcons();
    }

    public void GetItem(int GottenItemId) //Gera adição em inventário
    {
        int slotCount = 0;
        // Setting i to the length ends the loop after placing the item in the first empty slot.
        for (int i = 0; i < slotId.Length; i++)
        {
            if (slotId[i] == -1)
            {
                slotId[i] = GottenItemId;
                i = slotId.Length;//Break
            }            
            else
            {
                slotCount += 1;
            }
            // With all five full, the oldest slot is dropped and the items shift left; the new
            // item goes in the last slot.
            if (slotCount >= slotId.Length) //substitui os itens em inventário para que os mais recentes sejam adicionados ao fim do inventário, enquanto os mais antigos forem deletados.
            {
                for (int e = 0; e < slotId.Length-1; e++)
                {
                    slotId[e] = slotId[e+1];
                }
                slotId[slotId.Length - 1] = GottenItemId;
                
            }
        }
        UpdateItemIcons();
    }
    public void UpdateItemIcons() //Atualiza ícones de item do inventário de acordo com registro de itens obtidos
    {
        for (int e = 0; e < slotId.Length; e++)
        {
            if(slotId[e] != -1)
            {
                slotIcon[e].color = new Vector4(1, 1, 1, 1);
                slotIcon[e].sprite = itemIcon[slotId[e]];
            }
            else
            {
                slotIcon[e].color = new Vector4(1, 1, 1, 0);
            }
        }
    }
}

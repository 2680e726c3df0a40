using UnityEngine;
using UnityEngine.EventSystems;

public class ItemClick : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject clickEffect;
    public GameObject auraEffect;
    public AudioClip collectSFX;

    Animator animator;
    public float humorChange;
    public int itemId;

    void Start()
    {
        // Needs an Animator on the same object; Start must run before any pointer event.
        animator = GetComponent<Animator>();
    }
    public void OnPointerEnter(PointerEventData eventData) //Condições para chamar a animação de mouse (não interferem na ativação do item)
    {
        animator.SetInteger("state", 1);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        animator.SetInteger("state", 0);
    }
    public void OnPointerClick(PointerEventData eventData) //A ser executado quando o mouse interage com o trigger - Colocado a fins de organização
    {
        // Disabling the collider stops a second click from counting the item twice while it
        // animates out.
        GameManagement.GeneralAudioSource.PlayOneShot(collectSFX);
        GetComponent<Collider2D>().enabled = false;
        animator.SetInteger("state", 2);

        // Mood is clamped later in HumorVariables.FixedUpdate, not here.
        HumorVariables.humor += humorChange;
        GameObject humorBarObj = GameObject.Find("BARRA_HUMOR");
        HumorVariables humorVariables = humorBarObj.GetComponent<HumorVariables>();
        humorVariables.moodChange();
        

        GameObject writingFrame = GameObject.Find("TEXT1");
        WriteText writingBox = writingFrame.GetComponent<WriteText>();
        // Looks up scene objects by exact names (TEXT1, GAMEMANAGER, INVENTORY, TIMER,
        // LIGHTMANAGER, BARRA_HUMOR); renaming any of them breaks this.
        writingBox.Write(itemId,writingFrame);

        switch (itemId)
        {
            case 0: //Location: Caixa de ferramenta - Special Item: Para de frente a porta com a chave
                GameObject gameManager = GameObject.Find("GAMEMANAGER");
                GameManagement gameManagement = gameManager.GetComponent<GameManagement>();
                gameManagement.KeyUse();
                break;
            // Every id not listed below, so 1 to 15, goes into the inventory; specials 16 to 19
            // never do.
            default:
                GameObject inventoryObj = GameObject.Find("INVENTORY"); //Location: Apenas em cena - Special Item: Nenhum
                Inventory inventory = inventoryObj.GetComponent<Inventory>();
                inventory.GetItem(itemId);
                break;
            case 16:
            case 17:
                GameObject timerObj = GameObject.Find("TIMER"); //Location: Mouse na ON - Special Item: Adiciona tempo do despertador / Mouse na OFF - Special Item: Diminui tempo do despertador
                Timer time= timerObj.GetComponent<Timer>();
                if (itemId == 16)
                {
                    time.itemTimer(0);
                }
                else
                {
                    time.itemTimer(1);
                }
                break;
            case 18:
                GameObject lightManagerObj = GameObject.Find("LIGHTMANAGER"); //Location: Mouse na ON2 - Special Item: Apaga a luz por 10 segundos ou enquanto estiver em cima do mouse
                LightManagement luz = lightManagerObj.GetComponent<LightManagement>();
                luz.item_powerOuttage();
                break;
            case 19:
                // Tags every remaining tagged item, including this one unless it was destroyed
                // first.
                GameObject[] itemArray = GameObject.FindGameObjectsWithTag("Item"); //Location: Tapete 2 - Special Item: Ativa Auras Dos Itens em Cena
                if(itemArray != null)
                {
                    foreach(GameObject thisItem in itemArray)
                    {
                        GameObject auraInstance = Instantiate(thisItem.GetComponent<ItemClick>().auraEffect);
                        auraInstance.transform.position = new Vector3(thisItem.transform.position.x, thisItem.transform.position.y, thisItem.transform.position.z);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Meant to be called from the animation after the collect state; it spawns the effect at this
    /// position before removing the object.
    /// </summary>
    public void Destroy()
    {
        GameObject itemClickVFX = Instantiate(clickEffect);
        itemClickVFX.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        Destroy(gameObject);
    }
}

using UnityEngine;

public class ItemDistribution : MonoBehaviour
{
    private Transform[] spawnPoints = new Transform[15];
    /// <summary>
    /// Fifteen spawn slots, with -1 meaning free; every slot ends up filled.
    /// </summary>
    private int[] spawnItemIDs = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }; //Controla quantos itens e quais o usuário irá receber durante uma partida. Especiais podem repetir, itens normais não.
    private string[] stringIds = new string[20];
    public GameObject[] item = new GameObject[20]; //Todos possíveis itens a serem encontrados
    public int specialQty = 3; //Auxilia na determinação de quantos itens especiais serão obtíneis em um dia, a princípio coisas como truques, o app, o mouse, o inimigo e o escudo
    int roll;
    void Start()
    {
        // Ids 1 to 15 fill all 15 slots, so the key and specials below must overwrite normal
        // items.
        for (int i = 1; i <= 15; i++) //Itens normais; id 1 ao 15
        {
            RollCollectible(i); //Procura pra aplicar os itens normais
        }
        roll = Random.Range(0, 15);
        // The key overwrites a random normal item, so one of ids 1 to 15 is always missing.
        spawnItemIDs[roll] = 0; //O Item 0 vai sempre existir
        for (int i = specialQty; i > 0; i--)//Troca a qtd de iterações para determinar quantas vezes os itens especiais aparecerão; id 16 ao 19
        {
            // The upper bound is exclusive, so this gives 16 to 19; the same special can appear
            // more than once.
            int specialRandom = Random.Range(16,20); //Escolhe randomicamente algum item especial para inserir
            RollSpecial(specialRandom); //Procura pra aplicar os itens especiais
        }
        SpawnItems(); //Já pode criar, tem itens pra serem colocados em cena
    }
    void RollCollectible(int informedId) //Rolagem de item normal
    {
        // Retries by recursion until a free slot is found; this only ends while free slots remain.
        roll = Random.Range(0, 15);
        if (spawnItemIDs[roll] == -1) //Busca pelo vetor de spawn se ele está vazio, do contrário, tenta de novo
        {
            spawnItemIDs[roll] = informedId;
        }
        else
        {
            RollCollectible(informedId);
        }
    }
    void RollSpecial(int informedId)
    {//Rolagem de item especial
        roll = Random.Range(0, 15);
        // Skips the key slot and slots already holding a special, so specialQty above 14 would
        // recurse forever.
        if (spawnItemIDs[roll] != 0 && spawnItemIDs[roll] < 16) //Procura o vetor de spawn inteiro, exceto a posição [roll] = 0 - correspondente ao local inicial da chave
        {
            spawnItemIDs[roll] = informedId;
        }
        else
        {
            RollSpecial(informedId);
        }
    }
    
    void SpawnItems() //Spawna os itens na cena
    {
        for (int i = 0; i < spawnPoints.Length; i++)
        {
            // Needs scene objects named Spawn0 to Spawn14.
            spawnPoints[i] = GameObject.Find("Spawn" + i.ToString(stringIds[i])).transform;
        }
        for (int e = 0; e < spawnPoints.Length; e++)
        {
            Instantiate(item[spawnItemIDs[e]], spawnPoints[e]);
        }
    }
}

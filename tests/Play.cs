using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Joga as cenas do example/ no motor substituto, como o jogador.</summary>
static class Play
{
    static Play() => Scenes.Register();

    public static void Load(int scene)
    {
        Timer.pause = false;
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static void Click(string name) => Engine.Click(Find(name));

    public static int State(string name) => Find(name).GetComponent<Animator>().GetInteger("state");

    public static string Scene => SceneManager.GetActiveScene().name;

    public static string[] Played(string name) => Find(name).GetComponent<AudioSource>().played.Select(c => c.name).ToArray();

    /// <summary>O item da sala com esse id; se o sorteio o deixou de fora, o prefab do próprio ItemDistribution é posto no Spawn0.</summary>
    public static GameObject Item(int id)
    {
        var item = Engine.Objects.FirstOrDefault(o => o.GetComponent<ItemClick>()?.itemId == id);
        if (item == null)
        {
            item = Object.Instantiate(Find("ITEMDISTRIBUTION").GetComponent<ItemDistribution>().item[id], Find("Spawn0").transform);
            Engine.Frame();
        }
        return item;
    }
}

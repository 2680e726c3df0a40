/*
 * Runs the game from the console. It registers the scenes and queues scene 0, then turns each
 * typed line into a call on the engine and prints the reply. A line can be a pointer event, a
 * mouse position, time passing, a method call or a dump of the scene. All state lives in the
 * engine's static object list and in the game's own statics, so each command acts on whichever
 * scene is loaded at that moment.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

//Faz a parte do Unity: carrega a cena 0 e passa os comandos do jogador ao motor substituto
Scenes.Register();
SceneManager.LoadScene(0);
// The first frame builds the menu at its end from the queued load; the second runs Start on the
// behaviours just built.
Engine.Frame();
Engine.Frame();
Console.WriteLine("Menu aberto. Comandos: click, hover, leave, mouse, wait, call, show, quit.");
string line;
// Engine.quit is checked before reading, so the loop stops once the game has quit; a null from
// ReadLine means the input has ended.
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        Console.WriteLine(words.Length == 0 ? "" : Execute(words));
    }
    catch (Exception e)
    {
        // A missing argument or a number that does not parse ends up here, and the loop goes on.
        Console.WriteLine("error: " + e.Message);
    }
}
Console.WriteLine(Engine.quit ? "O jogo fechou." : "Fim.");

static string Execute(string[] words)
{
    var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
    // Only these four commands need a named object; ElementAtOrDefault leaves the message bare
    // when no name was typed.
    if (target == null && words[0] is "click" or "hover" or "leave" or "call")
    {
        return "no object " + words.ElementAtOrDefault(1);
    }
    switch (words[0])
    {
        case "click":
            Engine.Click(target);
            return "clicked " + words[1];
        case "hover":
            Engine.Enter(target);
            return "hovering " + words[1];
        case "leave":
            Engine.Exit(target);
            return "left " + words[1];
        case "mouse":
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            return "mouse at " + Input.mousePosition;
        case "wait":
            Engine.Run(float.Parse(words[1]));
            return "waited " + words[1] + " s";
        case "call":
            return Call(target, words[2], words.ElementAtOrDefault(3));
        case "show":
            return Show();
        default:
            return "no command " + words[0];
    }
}

//O que um evento de animação faz: chama um método público de um componente do objeto
static string Call(GameObject target, string method, string argument)
{
    foreach (var component in target.Components)
    {
        var info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
        if (info != null)
        {
            var parameters = info.GetParameters();
            // Every parameter gets the same argument: an int is parsed from it, and anything else
            // is looked up by name in Scenes.clips, which throws if that clip was never made.
            var arguments = parameters.Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(argument) : Scenes.clips[argument]).ToArray();
            // DoNotWrapExceptions lets the method's own exception message reach the error line.
            info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            Engine.Frame();
            return "called " + component.GetType().Name + "." + method;
        }
    }
    return "no method " + method + " on " + target.name;
}

static string Show()
{
    var lines = Engine.Objects.Select(o => o.name + ": " + string.Join("; ", o.Components
        .Where(c => !(c is MonoBehaviour || c is UnityEngine.UI.Button || c is RectTransform))
        .Select(c => c.ToString()).Where(text => text != ""))).ToList();
    // The lines were already built by ToList, so clearing here makes the next show list only the
    // sounds played after this one.
    foreach (var source in Engine.Objects.SelectMany(o => o.Components.OfType<AudioSource>()))
    {
        source.played.Clear();
    }
    return "scene " + SceneManager.GetActiveScene().name + "\n" + string.Join("\n", lines);
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity host's part: registers the scenes, loads "Menu", runs frames at 60 a second and
/// takes one typed command a line (see README.md). A folder named on the command line, else "save",
/// holds PlayerPrefs and persistentDataPath.
/// </summary>
public class Runner
{
    static readonly string[] Keys = { "money", "LevelUnlock", "level", "drone", "SelectDrone", "drone_two", "drone_three", "drone_four", "ADS" };
    readonly List<GameObject> inside = new List<GameObject>();
    string scene;

    public static void Main(string[] args)
    {
        Runner runner = new Runner(args.Length > 0 ? args[0] : "save");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                runner.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public Runner(string saveFolder)
    {
        Application.persistentDataPath = Path.GetFullPath(saveFolder);
        Application.quit = false;
        Engine.Scenes["Menu"] = Scenes.Menu;
        Engine.Scenes["Loading"] = Scenes.Loading;
        Engine.Scenes["Gameplay"] = Scenes.Gameplay;
        SceneManager.LoadScene("Menu");
        Frame();
    }

    public void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return;
        }
        switch (w[0])
        {
            case "click":
                Click(w[1].Split('.'), w.Skip(2).ToArray());
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(w[1]));
                break;
            case "axis":
                Input.SetAxis(w[1], Number(w[2]));
                break;
            case "slider":
                Components().OfType<Slider>().First().value = Number(w[1]);
                break;
            case "enter":
                Touch(Named(w[1]), "OnTriggerEnter");
                inside.Add(Named(w[1]));
                break;
            case "exit":
                inside.Remove(Named(w[1]));
                Touch(Named(w[1]), "OnTriggerExit");
                break;
            case "crash":
                Drone().SendMessage("OnCollisionEnter", new Collision());
                break;
            case "wait":
                for (int i = 0; i < Math.Round(Number(w[1]) * 60); i++)
                {
                    Frame();
                }
                break;
            case "pref":
                PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command " + w[0]);
        }
    }

    void Frame()
    {
        foreach (GameObject o in inside.ToArray())
        {
            Touch(o, "OnTriggerStay");
        }
        Engine.Frame(1f / 60);
        if (scene != Engine.SceneName)
        {
            scene = Engine.SceneName;
            inside.Clear();
            Console.WriteLine("scene: " + scene);
        }
    }

    /// <summary>Calls a public method of a component in the scene, as a button's OnClick does.</summary>
    void Click(string[] name, string[] args)
    {
        object target = Components().FirstOrDefault(c => c.GetType().Name == name[0]);
        if (target == null)
        {
            // Not a component: a listener class that a service would create, such as
            // UnityAdsRewardedButton.VideoListenerImplementation.
            Type type = typeof(MenuHandler).Assembly.GetTypes().FirstOrDefault(t => t.Name == name[0]);
            target = Activator.CreateInstance(type ?? throw new ArgumentException("no component or class " + name[0]));
        }
        MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no public method " + name[1] + " with " + args.Length + " arguments");
        method.Invoke(target, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    /// <summary>Delivers a trigger message to the drone in play and to the other object, as physics would.</summary>
    void Touch(GameObject other, string message)
    {
        GameObject drone = Drone();
        drone.SendMessage(message, other.GetComponent<Collider>());
        other.SendMessage(message, drone.GetComponent<Collider>());
    }

    static GameObject Drone()
    {
        GameHandler game = Components().OfType<GameHandler>().FirstOrDefault() ?? throw new InvalidOperationException("no drone in play outside Gameplay");
        return game.Drones[game.Drone_int];
    }

    static GameObject Named(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    static IEnumerable<Component> Components()
    {
        return Engine.Objects.SelectMany(o => o.GetComponents<Component>());
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    void Show()
    {
        Console.WriteLine("scene: " + scene);
        Console.WriteLine("active: " + string.Join(", ", Engine.Objects.Where(o => o.activeSelf).Select(o => o.name)));
        foreach (Text text in Components().OfType<Text>())
        {
            Console.WriteLine("text " + text.gameObject.name + ": \"" + text.text + "\" " + text.color);
        }
        Console.WriteLine("prefs: " + string.Join(", ", Keys.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
        Console.WriteLine("volume " + AudioListener.volume + ", pause " + AudioListener.pause + ", timeScale " + Time.timeScale);
        if (Components().OfType<GameHandler>().Any())
        {
            GameObject drone = Drone();
            Console.WriteLine("drone " + drone.name + " at " + drone.transform.position);
        }
    }
}

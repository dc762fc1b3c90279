// The start: does the Unity player's part. It fills the build list with the three scenes, loads
// Splash, then runs one command a line from standard input, echoing each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // As the Unity player does, a script's exception is logged and the game goes on.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    public static void Start()
    {
        EngineHost.Reset();
        EngineHost.AddScene("Splash", Scenes.Splash);
        EngineHost.AddScene("MainMenu", Scenes.MainMenu);
        EngineHost.AddScene("GamePlay", Scenes.GamePlay);
        EngineHost.LoadScene("Splash");
    }

    // click NAME, wait SECONDS, key NAME, enter/exit NAME TAG, event NAME METHOD [ARG], look [NAME].
    // A command that acts on the game is followed by one frame.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + line);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] != "wait" && words[0] != "key" && words.Length > 1 && target == null)
        {
            Console.WriteLine("no active object " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "click":
                Button button = target.GetComponent<Button>();
                if (button == null || !button.interactable)
                {
                    Console.WriteLine(words[1] + (button == null ? " is not a button" : " is not interactable"));
                    return;
                }
                button.onClick.Invoke();
                break;
            case "wait":
                int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / EngineHost.FrameSeconds);
                for (int i = 0; i < frames; i++)
                {
                    EngineHost.Frame();
                }
                return;
            case "key":
                EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
                return;
            case "enter":
            case "exit":
                GameObject other = new GameObject("Contact") { tag = words[2] };
                target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<Collider>());
                UnityEngine.Object.Destroy(other);
                break;
            case "event":
                target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                break;
            case "look":
                foreach (GameObject go in target != null ? new[] { target } : EngineHost.Objects.Where(o => o.transform.parent == null).ToArray())
                {
                    Look(go, 0);
                }
                return;
            default:
                Console.WriteLine("unknown command " + words[0]);
                return;
        }
        EngineHost.Frame();
    }

    static object Argument(string word)
    {
        if (int.TryParse(word, out int number))
        {
            return number;
        }
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float real))
        {
            return real;
        }
        return bool.TryParse(word, out bool flag) ? flag : word;
    }

    // Prints an active object and what a player sees on it, then its active children indented.
    static void Look(GameObject go, int depth)
    {
        if (!go.activeSelf)
        {
            return;
        }
        string seen = go.name;
        Text text = go.GetComponent<Text>();
        seen += text != null ? " \"" + text.text + "\"" : "";
        Button button = go.GetComponent<Button>();
        seen += button != null && !button.interactable ? " (not interactable)" : "";
        Slider slider = go.GetComponent<Slider>();
        seen += slider != null ? " value " + slider.value.ToString(CultureInfo.InvariantCulture) : "";
        Image image = go.GetComponent<Image>();
        seen += image != null ? " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture) : "";
        AudioSource source = go.GetComponent<AudioSource>();
        seen += source != null && source.isPlaying ? " plays " + source.clip.name : "";
        Animation animation = go.GetComponent<Animation>();
        seen += animation != null && animation.playing != null ? " animation " + animation.playing : "";
        Animator animator = go.GetComponent<Animator>();
        seen += animator != null ? string.Concat(animator.bools.Where(b => b.Value).Select(b => " " + b.Key)) : "";
        Console.WriteLine(new string(' ', depth * 2) + seen);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Look(go.transform.GetChild(i).gameObject, depth + 1);
        }
    }
}

// The host's part: starts the engine stand-in in Intro and turns lines of input into frames,
// button clicks and a view of the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Object = UnityEngine.Object;

public static class Host
{
    public static void Main()
    {
        Start();
        Console.WriteLine(StatusLine());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Line(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>A clean engine with the game's scenes, in Intro.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load("Intro", LoadSceneMode.Single);
    }

    /// <summary>
    /// One line of input: "KEY KEY..." (one frame with those keys held), "N KEY..." (N frames),
    /// "click Type.Method [args]" or "show"; then the status line.
    /// </summary>
    public static void Line(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0 && words[0] == "click")
        {
            Click(words[1], words.Skip(2).ToArray());
        }
        else if (words.Length > 0 && words[0] == "show")
        {
            Show();
        }
        else
        {
            int frames = 1;
            if (words.Length > 0 && int.TryParse(words[0], out frames)) words = words.Skip(1).ToArray();
            else frames = 1;
            KeyCode[] keys = words.Select(w => Enum.Parse<KeyCode>(w, true)).ToArray();
            for (int i = 0; i < frames; i++) Engine.Frame(keys);
        }
        Console.WriteLine(StatusLine());
    }

    /// <summary>Calls a public method of the active component of that type, as its button would.</summary>
    static void Click(string target, string[] args)
    {
        string[] parts = target.Split('.');
        Component component = Object.FindObjectsOfType<Component>().FirstOrDefault(c => (!(c is Behaviour b) || b.enabled) && Is(c.GetType(), parts[0]));
        if (component == null) throw new ArgumentException("no active " + parts[0]);
        MethodInfo method = component.GetType().GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        method.Invoke(component, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    static bool Is(Type type, string name)
    {
        return type != null && (type.Name == name || Is(type.BaseType, name));
    }

    /// <summary>
    /// What the screen would show: each active object with its position, facing once turned, text, art,
    /// animator flags that are on, sound, menu options, block commands and water state.
    /// </summary>
    static void Show()
    {
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            string line = "  " + t.name + " " + t.position;
            if (t.rotation.w != 1) line += " facing " + t.forward;
            Text text = t.GetComponent<Text>();
            if (text) line += " text \"" + text.text + "\"";
            SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
            if (sprite && sprite.sprite) line += " sprite " + sprite.sprite.name;
            Image image = t.GetComponent<Image>();
            if (image && image.enabled && image.sprite) line += " image " + image.sprite.name;
            RawImage raw = t.GetComponent<RawImage>();
            if (raw && raw.texture) line += " texture " + raw.texture.name;
            AudioSource audio = t.GetComponent<AudioSource>();
            if (audio && audio.isPlaying) line += " playing " + audio.clip.name;
            Animator anim = t.GetComponent<Animator>();
            if (anim) line += " flags [" + string.Join(" ", new[] { "up", "down", "left", "right", "idle" }.Where(anim.GetBool)) + "]";
            foreach (Fungus.Block block in t.gameObject.GetComponents<Fungus.Block>())
            {
                line += " block " + block.message + " [" + string.Join(", ", block.CommandList.Select(c => c.GetType().Name + (c.GetSummary() == "" ? "" : " \"" + c.GetSummary() + "\""))) + "]";
            }
            Fungus.MenuDialog menu = t.GetComponent<Fungus.MenuDialog>();
            if (menu) line += " options [" + string.Join(", ", menu.options) + "]";
            WaterBase water = t.GetComponent<WaterBase>();
            if (water && water.sharedMaterial) line += " light " + water.sharedMaterial.GetVector("_WorldLightDir");
            if (water && water.renderingCamera) line += " rendered for " + water.renderingCamera.name;
            PlanarReflection reflection = t.GetComponent<PlanarReflection>();
            if (reflection && reflection.renderingCamera) line += " reflected for " + reflection.renderingCamera.name;
            Console.WriteLine(line);
        }
        Console.WriteLine("  keywords " + string.Join(" ", new[] { "WATER_VERTEX_DISPLACEMENT_ON", "WATER_VERTEX_DISPLACEMENT_OFF" }.Where(Shader.IsKeywordEnabled)));
    }

    /// <summary>Frame, loaded scenes (active one starred), Player position and the Status.</summary>
    public static string StatusLine()
    {
        string line = "frame " + Engine.frameCount + " | scenes " + string.Join(" ", Engine.loaded.Select(s => s == SceneManager.GetActiveScene().name ? s + "*" : s));
        Status status = Object.FindObjectOfType<Status>();
        if (status && status.thisPlayer)
        {
            line += " | Player " + status.thisPlayer.transform.position + (status.thisPlayer.activeSelf ? "" : " hidden")
                + string.Format(CultureInfo.InvariantCulture, " | health {0:F1} stamina {1:F1} | inventory ", status.health, status.stamina)
                + string.Join(" ", status.inventory);
        }
        return line;
    }
}

// The start: it does the engine's part. It loads the prefs, opens scene 0 (or the scene given as the
// argument), runs frames and passes the player's commands in as input, one a line, until the input ends,
// `quit` or the game quits; then it saves the prefs. The engine stand-in is in stubs/.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public const string PrefsFile = "playerprefs.txt";

    public static void Main(string[] args)
    {
        // Prefs are loaded before the first scene, so scripts reading PlayerPrefs in Awake or
        // Start see saved values. They are written back only after the loop ends.
        Engine.LoadPrefs(PrefsFile);
        Scenes.Register();
        // The optional argument must be a key registered by Scenes.Register (0 menu, 1 game, 2
        // demo); any other number has no entry in Engine.scenes, so the lookup throws.
        Engine.Launch(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
        Engine.SavePrefs(PrefsFile);
    }

    /// <summary>Runs one command with the frames it needs: its own, then one more for what it started.</summary>
    public static void Run(string line)
    {
        // Splitting into at most three parts keeps typed text whole: "type ProductId gold 100"
        // gives words[2] = "gold 100".
        var words = line.Trim().Split(' ', 3);
        // Find matches only objects active in the hierarchy, so a button inside a hidden panel
        // counts as missing below.
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        var rest = words.Length > 2 ? words[2] : "";
        if (target == null && new[] { "press", "slide", "type", "click" }.Contains(words[0]))
        {
            Console.WriteLine("Nothing visible is named " + (words.Length > 1 ? words[1] : "that"));
            return;
        }
        switch (words[0])
        {
            case "press": Engine.Frame(() => target.GetComponent<Button>().onClick.Invoke()); break;
            // The stub slider fires onValueChanged only when the value differs, so sliding to the
            // current value calls nothing.
            case "slide": Engine.Frame(() => target.GetComponent<Slider>().value = float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "type":
                Engine.Frame(() =>
                {
                    var field = target.GetComponent<InputField>();
                    field.text = rest;
                    field.onEndEdit.Invoke(rest);
                });
                break;
            // The flag and OnMouseDown land in the input step before Update, so scripts polling
            // Input.GetMouseButtonDown see the click this frame; Frame clears the flag afterwards.
            case "click": Engine.Frame(() => { Engine.mouse = true; target.SendMessage("OnMouseDown"); }); break;
            case "tap": Engine.Frame(() => Engine.mouse = true); break;
            // Parsing runs inside the guarded input, so any name but Escape is only logged.
            case "key": Engine.Frame(() => Engine.key = Enum.Parse<KeyCode>(words[1])); break;
            // wait, show and quit return here and skip the extra frame below.
            case "wait": Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return;
            case "show": Show(); return;
            case "quit": Engine.quit = true; return;
            default: Console.WriteLine("Commands: press, slide, type, click NAME; tap; key Escape; wait SECONDS; show; quit"); return;
        }
        // The extra frame runs Start for whatever the command activated, including a scene that
        // the last frame switched to at its end.
        Engine.Frame();
    }

    static void Show()
    {
        foreach (var g in Engine.Active)
        {
            // Each active object lists only what it has: texts with colour, named sprites, slider
            // values, input text, sources that played or are muted, the last trigger, switched-off
            // behaviours and rigid-body positions.
            var parts = g.GetComponents<Text>().Select(t => "\"" + t.text + "\" " + Hex(t.color))
                .Concat(g.GetComponents<Image>().Where(i => i.sprite != null).Select(i => "sprite " + i.sprite.name))
                .Concat(g.GetComponents<Slider>().Select(s => "value " + s.value.ToString(CultureInfo.InvariantCulture)))
                .Concat(g.GetComponents<InputField>().Select(f => "text \"" + f.text + "\""))
                .Concat(g.GetComponents<AudioSource>().Where(a => a.played > 0 || a.mute).Select(a => "played " + a.played + (a.mute ? " muted" : "")))
                .Concat(g.GetComponents<Animator>().Where(a => a.trigger != null).Select(a => "trigger " + a.trigger))
                .Concat(g.GetComponents<MonoBehaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name + " off"))
                .Concat(g.GetComponents<Rigidbody2D>().Select(r => "at " + g.transform.position));
            Console.WriteLine(string.Join(", ", parts.Prepend(g.name)));
        }
        foreach (var (name, value) in Scenes.mixer.floats)
            Console.WriteLine("mixer " + name + " " + value.ToString("0.00", CultureInfo.InvariantCulture) + " dB");
    }

    /// <summary>
    /// Alpha is dropped; Color.red gives 255 for r and 0 for g and b, so "#FF0000".
    /// </summary>
    static string Hex(Color c) =>
        "#" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("X2")));
}

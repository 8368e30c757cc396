// The start: a console host that does the engine's part. It builds the scenes (Scenes.cs), drives the
// frame loop of the engine stand-in and turns typed lines into a player's taps, riding and collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float FrameLength = 1 / 30f;
    static readonly string[] Opponents = { "Prisoner Man", "TheifBike", "Gangster_Car 1", "Gangster_Car 2" };

    /// <summary>Arguments: the build index to start (0 by default), and "android" to run as on Android.</summary>
    public static void Main(string[] args)
    {
        // RunOnAndroid runs before any scene is built, so every script that reads
        // Application.platform (LanletraPlugin.Awake among them) sees Android from the first scene
        // on.
        if (args.Contains("android")) Scenes.RunOnAndroid();
        // Only the first argument can be the scene. "2 android" starts scene 2 as on Android,
        // while "android 2" starts scene 0 because "android" does not parse as an int.
        int scene = args.Length > 0 && int.TryParse(args[0], out int index) ? index : 0;
        Start(scene);
        string line;
        // The loop ends when a script asks to quit or when input ends and ReadLine returns null.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>
    /// Register must come before LoadScene, which picks the scene builder by its build index. The
    /// single Frame lets the first typed command meet a scene that has already run one frame.
    /// </summary>
    public static void Start(int scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame(FrameLength);
    }

    /// <summary>
    /// Each case has a when guard on its word count, so a known command with the wrong number of
    /// words falls to default and prints "unknown command".
    /// </summary>
    public static void Execute(string line)
    {
        List<string> words = Split(line);
        // A blank or whitespace-only line does nothing.
        if (words.Count == 0) return;
        try
        {
            switch (words[0])
            {
                case "click" when words.Count == 3 || words.Count == 4:
                    Click(words[1], words[2], words.Count == 4 ? words[3] : null);
                    break;
                case "wait" when words.Count == 2:
                    // Seconds are rounded to whole frames: "wait 0.5" gives Round(0.5 / (1/30)) =
                    // 15 frames. A value under half a frame, or a negative one, runs no frame.
                    for (int n = (int)Math.Round(Number(words[1]) / FrameLength); n > 0 && !Engine.QuitRequested; n--)
                        Engine.Frame(FrameLength);
                    break;
                case "move" when words.Count == 5:
                    // Sets the position directly, with no physics. Only an object that Active
                    // finds can be moved.
                    Active(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "hit" when words.Count == 3:
                    Engine.Collide(Active(words[1]), Active(words[2]));
                    break;
                case "enter" when words.Count == 3:
                    Engine.EnterTrigger(Active(words[1]), Active(words[2]));
                    break;
                case "show" when words.Count == 1:
                    Show();
                    break;
                case "prefs" when words.Count == 1:
                    foreach (KeyValuePair<string, int> pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    /// <summary>Words split on spaces; a name with spaces is written in double quotes.</summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        // Splitting on quotes makes every odd-indexed part the inside of a quoted name. For
        // example, click "Gangster_Car 1" Stop gives the parts "click ", "Gangster_Car 1" and "
        // Stop", hence three words. Text after an unclosed quote becomes one word.
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1) words.Add(parts[i]);
            else words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return words;
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) return value;
        throw new ArgumentException("not a number: " + word);
    }

    static GameObject Active(string name)
    {
        // Throwing ArgumentException lets Execute print the message instead of stopping the
        // program.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object: " + name);
    }

    /// <summary>
    /// A button's OnClick: the public method on a component of the active object. NativeAds and
    /// FirebaseAnalytics are not on an object; the plugin's side reaches them by their Instance().
    /// </summary>
    static void Click(string target, string methodName, string arg)
    {
        // Any other target must be an object that GameObject.Find returns, and all of its
        // components are searched in the order GetComponents gives.
        object[] candidates = target == "NativeAds" ? new object[] { NativeAds.Instance() }
            : target == "FirebaseAnalytics" ? new object[] { FirebaseAnalytics.Instance() }
            : Active(target).GetComponents<Component>();
        foreach (object component in candidates)
        {
            // Only the number of parameters is matched, not their types. If several overloads have
            // the same count, the first one GetMethods returns is used.
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (method == null) continue;
            object[] args = arg == null ? null : new[] { Argument(arg, method.GetParameters()[0].ParameterType) };
            method.Invoke(component, args);
            // Only the first component with a matching method is invoked.
            return;
        }
        throw new ArgumentException("no method " + methodName + (arg == null ? "()" : "(arg)") + " on " + target);
    }

    static object Argument(string word, Type type)
    {
        // An int parameter takes the word parsed as an int. A GameObject parameter looks the word
        // up as an active object.
        if (type == typeof(int)) return int.TryParse(word, out int value) ? value : throw new ArgumentException("not an int: " + word);
        if (type == typeof(float)) return Number(word);
        if (type == typeof(GameObject)) return Active(word);
        if (type == typeof(AndroidJavaObject)) return new AndroidJavaObject(word);
        // Any other parameter type gets the raw word, which suits string parameters.
        return word;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
        // An object is listed once for each kind of component it carries, so a bar with both a
        // Text and an Image would print two lines.
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<Text>() != null) Console.WriteLine(o.name + ": \"" + o.GetComponent<Text>().text + "\"");
            if (o.GetComponent<Image>() != null) Console.WriteLine(o.name + ": fill " + o.GetComponent<Image>().fillAmount);
            if (o.transform is RectTransform spinner) Console.WriteLine(o.name + ": turned " + spinner.eulerAngles.z);
            if (o.GetComponent<AudioListener>() != null) Console.WriteLine(o.name + ": " + (o.GetComponent<AudioListener>().enabled ? "on" : "off"));
        }
        // Prints the bike's position and each opponent's, skipping any name that GameObject.Find
        // does not return.
        foreach (string name in Opponents.Prepend("Bike"))
            if (GameObject.Find(name) != null) Console.WriteLine(name + " at " + GameObject.Find(name).transform.position);
        // The ad is read only when NativeAds already has an instance.
        NativeAds ad = NativeAds.hasInstance() ? NativeAds.Instance() : null;
        if (ad != null && ad.canvasObject != null)
            Console.WriteLine("native ad (" + (ad.canvasObject.gameObject.activeSelf ? "shown" : "hidden") + "): " + ad.headlineText.text + " | "
                + ad.bodyText.text + " | " + ad.actionButtonText.text + " | " + ad.priceText.text + " | " + ad.storeText.text
                + " | stars " + ad.starRatingFilledImageObject.fillAmount + (ad.logoImage.texture != null ? " | with images" : ""));
    }
}

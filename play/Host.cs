/*
 * Drives the scenes from text commands. The constructor marks the host ended on quit, sets
 * Scenes.Build as the scene builder, loads the start scene and lets it settle. Command finds a
 * named control among the objects Scenes.Seen lets the player see, acts on it or on simulated keys
 * and mouse, then advances time, after which Screen lists what is seen. All time passes through
 * Run, which steps PlayerLoop one fixed frame at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Does for the scripts what Unity's player does: loads the scenes of the build list, feeds the
/// player's commands in as input, and shows the screen as text.
/// </summary>
public class Host
{
    /// <summary>Game time after each command, so that a scene the command opened has started.</summary>
    const float settle = 1.1f;

    /// <summary>
    /// Set by the quitting handler; once it is true, Run stops stepping and Program stops reading
    /// commands.
    /// </summary>
    public bool ended;

    public Host(int buildIndex)
    {
        Application.quitting += () => ended = true;
        SceneManager.builder = Scenes.Build;
        SceneManager.LoadScene(buildIndex);
        Run(settle);
    }

    public void Command(string line)
    {
        // The count of three keeps spaces in the third word, so "type pecica1 10 1" gives the text
        // "10 1". The line must hold a word, because a blank line leaves words empty; Program
        // skips blank lines.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Button button = Find<Button>(name);
                if (button == null)
                {
                    Console.WriteLine("refused: " + name + " is hidden");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "type":
                InputField field = Find<InputField>(name);
                if (field == null || !field.interactable)
                {
                    Console.WriteLine("refused: " + name + " is " + (field == null ? "hidden" : "locked"));
                    return;
                }
                string text = words.Length > 2 ? words[2] : "";
                // A positive characterLimit cuts the text: with a limit of 4, "10110" becomes
                // "1011". Zero means no limit.
                field.text = field.characterLimit > 0 && text.Length > field.characterLimit ? text.Substring(0, field.characterLimit) : text;
                break;
            case "tap":
            case "drag":
                Transform from = Find<Transform>(name);
                // A tap presses and releases on the same spot; a drag takes its target from the
                // third word.
                Transform onto = words[0] == "tap" ? from : Find<Transform>(words.Length > 2 ? words[2] : "");
                if (from == null || onto == null)
                {
                    Console.WriteLine("refused: " + (from == null ? name : words.Last()) + " is hidden");
                    return;
                }
                Mouse(from.position, true);
                // Five evenly spaced moves with the button held, one frame each: from (0, 0) onto
                // (10, 5) the mouse passes (2, 1), (4, 2) and on up to (10, 5) before the release.
                for (int i = 1; i <= 5; i++)
                {
                    Mouse(new Vector3(from.position.x + (onto.position.x - from.position.x) * i / 5, from.position.y + (onto.position.y - from.position.y) * i / 5, 0), true);
                }
                Mouse(onto.position, false);
                break;
            case "key":
                Input.SetKey(name, true);
                // The key is held for exactly one frame.
                Run(PlayerLoop.deltaTime);
                Input.SetKey(name, false);
                break;
            case "walk":
                Input.SetKey(name, true);
                // A duration that does not parse gives 0 seconds, so the key goes down and up with
                // no frame between.
                Run(Seconds(words.Length > 2 ? words[2] : ""));
                Input.SetKey(name, false);
                break;
            case "wait":
                Run(Seconds(name));
                // Returns before the settle, as refusals and unknown commands do.
                return;
            default:
                Console.WriteLine("commands: click NAME, type NAME TEXT, tap NAME, drag NAME ONTO, key space|escape, walk left|right|up|down SECONDS, wait SECONDS");
                return;
        }
        Run(settle);
    }

    /// <summary>The scene's index and script, then each active object that the player sees.</summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        int index = SceneManager.GetActiveScene().buildIndex;
        screen.AppendLine("== " + index + " " + Scenes.Title(index) + " ==");
        foreach (GameObject obj in PlayerLoop.objects.Where(Scenes.Seen).ToList())
        {
            string seen = string.Join(", ", new[]
            {
                obj.GetComponent<Text>() is Text label ? "\"" + label.text + "\"" : null,
                obj.GetComponent<InputField>() is InputField field ? "[" + field.text + "]" + (field.interactable ? "" : " locked") : null,
                obj.GetComponent<Button>() != null ? "button" : null,
                obj.GetComponent<SpriteRenderer>()?.sprite?.name,
                obj.GetComponent<Collider2D>() != null ? "at (" + obj.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + obj.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture) + ")" : null,
                obj.GetComponent<VideoPlayer>() is VideoPlayer video ? "video " + video.clip?.name + " " + video.time.ToString("0.0", CultureInfo.InvariantCulture) + " s" : null,
                obj.GetComponent<Animator>() is Animator animator ? string.Join(" ", animator.parameters.Where(p => p.Value).Select(p => p.Key)) : null,
            }.Where(part => !string.IsNullOrEmpty(part)));
            // Objects with nothing to show are left out, such as a transition animator with no
            // true parameter.
            if (seen != "")
            {
                screen.AppendLine("  " + obj.name + ": " + seen);
            }
        }
        return screen.ToString();
    }

    /// <summary>The newest object of that name that the player sees and that has the component.</summary>
    static T Find<T>(string name)
    {
        // List order is creation order, so the last match is the newest; the result is null when
        // nothing matches. Every object has a Transform, so tap and drag can name any seen object.
        return PlayerLoop.objects.Where(o => o.name == name && Scenes.Seen(o)).Select(o => o.GetComponent<T>()).LastOrDefault(c => c != null);
    }

    static float Seconds(string text)
    {
        // Invariant culture, so the decimal point is always "."; a failed parse gives 0.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) ? seconds : 0;
    }

    void Mouse(Vector3 position, bool pressed)
    {
        Input.mousePosition = position;
        Input.SetKey("mouse 0", pressed);
        Run(PlayerLoop.deltaTime);
    }

    void Run(float seconds)
    {
        // The bound is rounded: with a deltaTime of 0.02, settle runs 55 frames. ended is checked
        // each frame, so a quit stops the run at once.
        for (int frame = 0; frame < Math.Round(seconds / PlayerLoop.deltaTime) && !ended; frame++)
        {
            PlayerLoop.Step();
        }
    }
}

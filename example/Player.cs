/*
 * Turns each typed line into simulated input and describes the screen. Do splits the line into a
 * command word and numbers, then hands pointer events to Host.Step, holds a touch for one step, or
 * calls Host directly for head rotation, waiting and pausing. The pointed field carries state
 * between commands, so the object last entered gets PointerExit before another is entered. Look
 * lists visible objects top to bottom, then the music state, and clears Host's recorded sounds.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// Turns the typed commands into the player's input, and tells what the screen shows.
public class Player
{
    GameObject pointed;

    public const string Help = "commands: click NAME, point [NAME], drag DX DY, tap, head PITCH YAW, wait SECONDS, leave, return, look";

    public string Do(string line)
    {
        // Empty entries are dropped, so repeated spaces still give one word each, and a blank line
        // gives no words and an empty reply.
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // Every word after the command becomes a float, or NaN when it does not parse, so "drag 10
        // x" gives [10, NaN] and is rejected by the NaN checks below.
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        switch (words[0])
        {
            case "click":
            case "point":
                // A bare "point" only leaves the current object and enters nothing.
                if (words.Length == 1 && words[0] == "point")
                {
                    Host.Step(Leave);
                    return "";
                }
                var camera = Camera.main;
                // A target is looked up only when exactly one name follows. It is the first
                // trigger with that name whose position is in the camera's view, so "click" alone
                // or a two-word name gives null and the error reply.
                var target = words.Length == 2 ? Object.FindObjectsOfType<EventTrigger>().FirstOrDefault(t => t.name == words[1] && OnScreen(camera, t.transform.position, out _)) : null;
                if (target == null) return "nothing to " + words[0] + " called " + string.Join(" ", words.Skip(1)) + " here";
                if (words[0] == "click") Host.Step(target.PointerClick.Invoke);
                else Host.Step(() => { Leave(); pointed = target.gameObject; target.PointerEnter.Invoke(); });
                return "";
            case "drag":
                if (numbers.Length != 2 || numbers.Any(float.IsNaN)) return "drag needs two numbers: DX DY";
                // The drag touch sits a quarter of the way across the screen and the tap three
                // quarters across, both halfway up. On an 800x600 screen these are (200, 300) and
                // (600, 300).
                Touch(new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width * 0.25f, Screen.height * 0.5f), deltaPosition = new Vector2(numbers[0], numbers[1]) });
                return "";
            case "tap":
                Touch(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width * 0.75f, Screen.height * 0.5f) });
                return "";
            case "head":
                if (numbers.Length != 2 || numbers.Any(float.IsNaN)) return "head needs two numbers: PITCH YAW";
                Host.SetHeadRotation(Quaternion.Euler(numbers[0], numbers[1], 0));
                return "";
            case "wait":
                if (numbers.Length != 1 || float.IsNaN(numbers[0])) return "wait needs a number of seconds";
                Host.Run(numbers[0]);
                return "";
            case "leave":
                Host.ApplicationPause(true);
                return "";
            case "return":
                Host.ApplicationPause(false);
                return "";
            case "look":
                return Look();
            default:
                return "unknown command: " + words[0] + " (" + Help + ")";
        }
    }

    void Leave()
    {
        // An object that has gone inactive since it was entered gets no exit event, but it is
        // still forgotten.
        if (pointed != null && pointed.activeInHierarchy) pointed.GetComponent<EventTrigger>().PointerExit.Invoke();
        pointed = null;
    }

    static void Touch(Touch touch)
    {
        // The touch is set for one Host.Step only and then cleared with the no-argument call, so
        // it lasts one step.
        Host.SetTouches(touch);
        Host.Step();
        Host.SetTouches();
    }

    // Top of the screen first: each object in view that shows something, then the music and the sounds since the last look
    public static string Look()
    {
        var text = new StringBuilder();
        var camera = Camera.main;
        var shown = Object.FindObjectsOfType<Transform>().Select(t => (t.gameObject, seen: OnScreen(camera, t.position, out var p), p, what: Shows(t.gameObject)))
            .Where(e => e.seen && e.what != null)
            .OrderByDescending(e => Mathf.RoundToInt(e.p.y)).ThenBy(e => e.p.x);
        foreach (var (g, _, p, what) in shown)
            text.AppendLine($"{g.name} ({p.x:F0}, {p.y:F0}) {what}");
        var music = Object.FindObjectsOfType<JukeBox>().Select(j => j.audioSource).FirstOrDefault();
        text.AppendLine("music: " + (music == null ? "none" : music.isPlaying ? "playing" : music.isPaused ? "paused" : "stopped"));
        text.Append("sounds: " + (Host.Sounds.Count == 0 ? "none" : string.Join(", ", Host.Sounds)));
        Host.Sounds.Clear();
        return text.ToString();
    }

    // Whether the camera shows that point, and where on the screen
    static bool OnScreen(Camera camera, Vector3 position, out Vector3 screen)
    {
        screen = camera != null ? camera.WorldToScreenPoint(position) : Vector3.zero;
        // A positive z means the point is in front of the camera. The screen edges count as
        // inside, and with no main camera nothing is on screen.
        return camera != null && screen.z > 0 && screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
    }

    static string Shows(GameObject g)
    {
        var label = g.GetComponent<UnityEngine.UI.Text>();
        // A non-empty enabled label takes priority over any renderer. An empty label falls through
        // to the renderer check.
        if (label != null && label.enabled && label.text.Length > 0) return label.text;
        var renderer = g.GetComponent<Renderer>();
        if (renderer == null || !renderer.enabled) return null;
        // A sprite renderer reports its sprite's name, while any other enabled renderer, such as a
        // wall's mesh renderer, reports just "shown".
        return renderer is SpriteRenderer sprite && sprite.sprite != null ? sprite.sprite.name : "shown";
    }
}

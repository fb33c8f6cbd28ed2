using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example joins it: its scenes, the stand-in's frame loop and the player's commands.
public class Play
{
    public readonly Player Player = new Player();
    readonly StringWriter errors = new StringWriter();

    // A first run: no saved progress, swipe controls, at the start screen
    public Play(bool keepProgress = false)
    {
        Host.PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests.prefs");
        if (!keepProgress) { PlayerPrefs.DeleteAll(); PlayerPrefs.Save(); }
        System.Console.SetError(errors);
        Host.SetTouches();
        Host.Sounds.Clear();
        Random.InitState(1);
        Scenes.Register();
        SceneManager.LoadScene("StartMenu");
        Host.Step();
    }

    public string Do(params string[] lines)
    {
        var output = string.Join("\n", lines.Select(Player.Do).Where(o => o.Length > 0));
        Assert.DoesNotContain("nothing to", output);
        Assert.Equal("", errors.ToString());
        return output;
    }

    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

    public static T The<T>() where T : Component => Object.FindObjectsOfType<T>().Single();

    // The main menu of the game scene
    public Play ToMainMenu()
    {
        Do("click Normal", "wait 1.6");
        return this;
    }

    // Level n chosen and 2 s later in play
    public Play Level(int level)
    {
        ToMainMenu();
        for (var l = 1; l < level; l++) GameModeAndLevel.current.setScore(l, 3);
        Do("click Levels");
        if (level > 15) Do("click Next");
        Do("click Level" + (level > 15 ? level - 15 : level), "wait 2.02");
        Assert.Equal(GameManager.PLAY_STATE, The<GameManager>().GetCurrentState());
        return this;
    }

    // Drags the camera so that a ball shot now meets the object where it will be
    public void AimAt(GameObject target)
    {
        var camera = Camera.main.transform;
        var before = target.transform.position;
        Host.Step();
        var velocity = (target.transform.position - before) / Time.deltaTime;
        var aim = target.transform.position;
        for (var i = 0; i < 3; i++)
            aim = target.transform.position + velocity * (Vector3.Distance(camera.position, aim) / 10f + 2 * Time.deltaTime);
        var d = (aim - camera.position).normalized;
        var now = camera.localRotation.eulerAngles;
        var yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - now.y;
        var pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg - now.x;
        Do($"drag {Turn(yaw) / 0.2f} {-Turn(pitch) / 0.2f}");
    }

    static float Turn(float degrees) => Mathf.Repeat(degrees + 180, 360) - 180;

    // Foods riding the belts now, left to right
    public static Food[] Riding() =>
        Object.FindObjectsOfType<Food>().Where(f => f.transform.parent != null && f.transform.parent.GetComponent<ConveyorUnit>() != null
            && f.GetComponent<Collider>().enabled && Mathf.Abs(f.transform.position.x) < 3.5f).OrderBy(f => f.transform.position.x).ToArray();

    // Waits until a food of that type rides in reach
    public Food WaitFor(int type)
    {
        for (var i = 0; i < 3000; i++)
        {
            var food = Riding().FirstOrDefault(f => f.type == type);
            if (food != null) return food;
            Host.Step();
        }
        throw new Xunit.Sdk.XunitException("no food of type " + type + " came");
    }

    // Shoots the current sauce at the food and lets the ball fly
    public void Shoot(Food food)
    {
        AimAt(food.gameObject);
        Do("tap", "wait 0.9");
    }

    // Fills level 1's orders as a player would: ketchup for fries, ketchup then mustard for burgers
    public void WinLevel1()
    {
        var orders = The<OrderGenerator>();
        while (!orders.GetAreGoalsCompleted() && The<GameManager>().GetCurrentState() == GameManager.PLAY_STATE)
        {
            var food = Riding().FirstOrDefault(f => !orders.GetGoalCompleted(f.type) && !f.correctWrongRend.enabled && f.transform.position.x < 0);
            if (food == null) { Host.Step(); continue; }
            ChangeSauceTo(SauceManager.KETCHUP);
            Shoot(food);
            if (food.type != Food.BURGER) continue;
            ChangeSauceTo(SauceManager.MUSTARD);
            Shoot(food);
        }
        Assert.True(orders.GetAreGoalsCompleted());
    }

    public void ChangeSauceTo(int sauce)
    {
        while (The<SauceManager>().getCurrentSauce() != sauce) Do("point Sauces", "tap", "point");
    }

    public static Color Paint(GameObject g) =>
        g.GetComponent<P3D_Paintable>().Textures[0].Canvas.Texture.GetPixels().FirstOrDefault(c => c != Color.white);
}

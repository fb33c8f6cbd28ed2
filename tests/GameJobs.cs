/*
 * Each test drives the example game through a Play session by sending text commands such as point,
 * click, wait, head, drag and tap. It then checks the text that look returns, or scene objects
 * read directly through Play.Find, Play.The and Object.FindObjectsOfType. Look text holds lines
 * like "MainMenuTitle (960, 789) Main Menu" (a name, a screen position and a label) and status
 * lines like "music: playing", so some asserts split it on newlines to test one object's line.
 * Helpers such as ToMainMenu, Level, WaitFor and Shoot first bring a session to a known state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR;
using Xunit;

// One test a job of the game, played through the example's scenes with the player's commands.
public class GameJobs
{
    /// <summary>
    /// Fails with a null reference if the named object has no Text component.
    /// </summary>
    static string Text(string name) => Play.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Continue after a level is checked by comparing LevelsMenu's position with this one, which is
    /// where the menus appear.
    /// </summary>
    static Vector3 LevelsMenuShown() => Play.Find("GameMenu").transform.position;

    [Fact]
    public void Start_screen_grows_the_pointed_mode_and_loads_the_game_after_a_choice()
    {
        var play = new Play();
        play.Do("point Normal");
        Assert.Equal(1.1f, Play.Find("Normal").transform.localScale.x, 4);
        play.Do("point");
        Assert.Equal(1f, Play.Find("Normal").transform.localScale.x, 4);
        // Once a mode is chosen, pointing no longer grows a button, so Multi stays at scale 1
        // while pointed.
        play.Do("click Normal", "click Multi", "point Multi");
        Assert.Equal(1f, Play.Find("Multi").transform.localScale.x, 4);
        play.Do("wait 0.4");
        var look = play.Do("look");
        Assert.Contains("Loading...", look);
        Assert.DoesNotContain("Normal", look);
        // At 0.4 + 1.04 = 1.44 s the main menu is still hidden, and at 1.50 s its title shows.
        play.Do("wait 1.04");
        Assert.DoesNotContain("Main Menu", play.Do("look"));
        play.Do("wait 0.06");
        Assert.Contains("MainMenuTitle (960, 789) Main Menu", play.Do("look"));
    }

    [Fact]
    public void Main_menu_opens_levels_controls_credits_and_quits_to_the_start()
    {
        var play = new Play().ToMainMenu();
        // Player.Do returns the refusal as text, so this checks that Level1 cannot be clicked
        // before the levels menu is open.
        Assert.Equal("nothing to click called Level1 here", play.Player.Do("click Level1"));
        play.Do("click Levels");
        Assert.Contains("Level1 (", play.Do("look"));
        // Prev on the first levels page goes back to the main menu, so Controls can be clicked
        // next.
        play.Do("click Prev", "click Controls");
        Assert.Contains("Swipe (", play.Do("look"));
        play.Do("click Swipe", "click Credits");
        Assert.Contains("Made by the team", play.Do("look"));
        play.Do("click Back", "click Quit");
        Assert.Contains("Choose a mode", play.Do("look"));
    }

    [Fact]
    public void Controls_save_the_mode_gyro_follows_the_head_and_swipe_shows_the_joystick_once()
    {
        var play = new Play().ToMainMenu();
        play.Do("click Controls", "click Gyro");
        Assert.Equal("Gyro", PlayerPrefs.GetString("ControlMode"));
        Assert.Contains("Main Menu", play.Do("look"));
        // In the menu the head pose does not move the camera. Only after Quit, Normal and the 1.7
        // s reload with Gyro saved does the camera take Euler(10, 20, 0).
        play.Do("head 10 20", "wait 0.1");
        Assert.Equal(Quaternion.identity, Camera.main.transform.localRotation);
        play.Do("click Quit", "click Normal", "wait 1.6", "wait 0.1");
        Assert.Equal(Quaternion.Euler(10, 20, 0), Camera.main.transform.localRotation);
        Assert.Equal("cardboard", XRSettings.loadedDeviceName);

        play.Do("click Controls", "click Swipe", "click Levels", "click Level1", "wait 0.1");
        Assert.Contains("joystick_instructions", play.Do("look"));
        // With Swipe saved, the joystick hint appears as the level starts and is gone 4.3 s in.
        play.Do("wait 4.2");
        Assert.DoesNotContain("joystick_instructions", play.Do("look"));
    }

    [Fact]
    public void Credits_show_and_back_returns_once_a_second()
    {
        var play = new Play().ToMainMenu();
        play.Do("click Credits");
        Assert.Contains("Made by the team", play.Do("look"));
        play.Do("click Back");
        Assert.DoesNotContain("Made by the team", play.Do("look"));
        // This second Back comes too soon after the first, so Credits stays open until a second
        // has passed.
        play.Do("click Credits", "click Back");
        Assert.Contains("Made by the team", play.Do("look"));
        play.Do("wait 1", "click Back");
        Assert.Contains("Main Menu", play.Do("look"));
    }

    [Fact]
    public void Levels_menu_pages_locks_and_stars_from_saved_progress()
    {
        var play = new Play().ToMainMenu();
        // Two stars on level 1 unlock level 2 but not level 3, and they fill stars 1 and 2 of
        // level 1 only.
        GameModeAndLevel.current.setScore(1, 2);
        play.Do("click Levels");
        var look = play.Do("look");
        Assert.Contains("star_full", look.Split('\n').Single(l => l.StartsWith("Level1Star2 ")));
        Assert.Contains("star_empty", look.Split('\n').Single(l => l.StartsWith("Level1Star3 ")));
        Assert.Contains("Level2 (773, 758) 2", look);
        Assert.Contains("Level3Lock", look);
        Assert.DoesNotContain("Level2Lock", look);

        // A locked level does not become the chosen level when clicked.
        play.Do("click Level3");
        Assert.False(Play.The<LevelsMenu>().GetIsLevelChosen());
        // The second page reuses the button names Level1 to Level5 for levels 16 to 20, with no
        // Level6 and no Next, so the first page holds 15 buttons.
        play.Do("click Next");
        look = play.Do("look");
        Assert.Equal(16, Play.Find("Level1").GetComponent<LevelButton>().level);
        Assert.Contains("Level5Lock", look);
        Assert.DoesNotContain("Level6", look);
        Assert.DoesNotContain("Next", look);
        play.Do("click Prev");
        Assert.Equal("1", Text("Level1"));
        Assert.Contains("Level15Lock", play.Do("look"));
        play.Do("click Prev");
        Assert.Contains("Main Menu", play.Do("look"));
    }

    [Fact]
    public void Every_level_sets_up_and_starts_play_with_food_on_its_belts()
    {
        // For all 20 levels, 15 s is long enough for some conveyor unit to carry food.
        for (var level = 1; level <= 20; level++)
        {
            var play = new Play().Level(level);
            var look = play.Do("look");
            Assert.Equal(level.ToString(), Text("LevelText"));
            Assert.NotEqual("", Text("Goal1"));
            Assert.Contains("music: playing", look);
            Assert.Contains("pause_button", look);
            Assert.Equal(level == 1, look.Contains("how_to_play"));
            play.Do("wait 15");
            Assert.Contains(Object.FindObjectsOfType<ConveyorUnit>(), u => u.GetComponentInChildren<Food>() != null);
        }
    }

    [Fact]
    public void Drag_turns_the_camera_and_tap_shoots_the_sauce_once_per_interval()
    {
        var play = new Play().Level(2);
        var camera = Camera.main.transform;
        play.Do("drag 50 -25");
        // Drag turns 0.2 degrees per unit: 50 across gives 10 degrees of yaw, and -25 down gives 5
        // degrees of pitch.
        Assert.Equal(Quaternion.Euler(5, 10, 0), camera.localRotation);
        play.Do("tap");
        var ball = Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        Assert.Equal("Ketchup", ball.tag);
        // The ball leaves along the camera's forward at speed 10.
        Assert.Equal(camera.forward * 10, ball.velocity);
        Assert.Contains("sounds: squirt", play.Do("look"));

        // Leaves the level, switches the control mode to Gyro and returns to the start screen, so
        // the next level aims with the head pose instead of drags.
        play.Do("click Pause", "click QuitLevel", "wait 2.1", "click Continue", "click Prev", "click Controls", "click Gyro", "click Quit");
        play.Level(2);
        play.Do("head 0 30", "tap");
        Assert.Equal(Quaternion.Euler(0, 30, 0) * Vector3.forward * 10, Object.FindObjectsOfType<Rigidbody>().Single().velocity);
    }

    [Fact]
    public void Pointing_at_the_selector_shows_the_reticle_and_taps_change_the_sauce()
    {
        var play = new Play().Level(2);
        play.Do("point Sauces");
        Assert.Contains("reticle", play.Do("look"));
        // A tap while pointing at the selector changes the sauce instead of firing a ball.
        play.Do("tap");
        Assert.Empty(Object.FindObjectsOfType<Rigidbody>());
        Assert.Contains("mustard", play.Do("look").Split('\n').Single(l => l.StartsWith("Sauces ")));
        // Ketchup comes back after four taps in all, so the selector cycles through four sauces.
        play.Do("tap", "tap", "tap");
        Assert.Equal(SauceManager.KETCHUP, Play.The<SauceManager>().getCurrentSauce());
        play.Do("tap", "point");
        Assert.DoesNotContain("reticle", play.Do("look"));
        // With the pointer moved away, a tap fires again, now with mustard.
        play.Do("tap");
        Assert.Equal("Mustard", Object.FindObjectsOfType<Rigidbody>().Single().tag);
    }

    [Fact]
    public void A_ball_paints_the_food_it_hits_and_counts_its_sauce()
    {
        var play = new Play().Level(1);
        var burger = play.WaitFor(Food.BURGER);
        play.Shoot(burger);
        // The ketchup ball paints the burger red and is removed on hitting it.
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Play.Paint(burger.gameObject));
        Assert.Empty(Object.FindObjectsOfType<Rigidbody>());
        play.ChangeSauceTo(SauceManager.MUSTARD);
        // The mustard hit marks the burger correct and counts one done for the first goal.
        play.Shoot(burger);
        Assert.Equal("correct", burger.correctWrongRend.sprite.name);
        Assert.Equal("1", Text("Done1"));
    }

    [Fact]
    public void The_clock_turns_over_the_level_and_time_up_loses()
    {
        var play = new Play().Level(1);
        // Level 1 lasts 140 s, and the labels mark its quarters.
        Assert.Equal(new[] { "140", "35", "70", "105" }, new[] { 1, 2, 3, 4 }.Select(i => Text("ClockLabel" + i)));
        play.Do("wait 69.98");
        // At about half the time, the needle has turned 180 degrees.
        Assert.Equal(180, Play.Find("Needle").transform.rotation.eulerAngles.z, 1);
        play.Do("wait 69.98");
        // At 139.96 s play goes on, and by 140.06 s the game is over.
        Assert.Equal(GameManager.PLAY_STATE, Play.The<GameManager>().GetCurrentState());
        play.Do("wait 0.1");
        Assert.Equal(GameManager.GAMEOVER_STATE, Play.The<GameManager>().GetCurrentState());
        Assert.Contains("sounds: buzzer", play.Do("look"));
        play.Do("wait 2");
        Assert.Contains("You Lose", play.Do("look"));
    }

    [Fact]
    public void Pause_stops_play_until_resume_and_quit_level_loses()
    {
        var play = new Play().Level(1);
        play.Do("click Pause");
        var look = play.Do("look");
        Assert.Contains("Paused", look);
        Assert.Contains("music: paused", look);
        Assert.DoesNotContain("how_to_play", look);
        var clock = Play.The<Clock>().GetTimePassed();
        // While paused, waiting does not advance the clock.
        play.Do("wait 5");
        Assert.Equal(clock, Play.The<Clock>().GetTimePassed());
        play.Do("click Resume", "wait 1");
        look = play.Do("look");
        Assert.Contains("music: playing", look);
        Assert.Contains("how_to_play", look);
        Assert.True(Play.The<Clock>().GetTimePassed() > clock);
        play.Do("click Pause", "click QuitLevel", "wait 2.1");
        Assert.Contains("You Lose", play.Do("look"));
    }

    [Fact]
    public void A_win_shows_its_stars_keeps_them_and_opens_the_next_level()
    {
        var play = new Play().Level(1);
        play.WinLevel1();
        Assert.Equal(GameManager.GAMEOVER_STATE, Play.The<GameManager>().GetCurrentState());
        play.Do("wait 2.1");
        var look = play.Do("look");
        Assert.Contains("You Win!", look);
        Assert.Null(Play.Find("HowToPlay"));
        // Level 1 won this way earns all three result stars. The belts and food are cleared.
        Assert.Equal(3, look.Split('\n').Count(l => l.StartsWith("ResultStar") && l.EndsWith("star_full")));
        Assert.Empty(Object.FindObjectsOfType<ConveyorBelt>());
        Assert.Empty(Object.FindObjectsOfType<Food>());
        play.Do("click Continue");
        // Continue opens the levels menu with level 2 unlocked.
        Assert.Equal("2", Text("Level2"));
        Assert.Equal(LevelsMenuShown(), Play.Find("LevelsMenu").transform.position);
        play.Do("click Level2", "wait 2.02");
        Assert.Null(Play.Find("HowToPlay"));

        // A new session with keepProgress still sees the stars and the unlock saved above.
        play = new Play(keepProgress: true).ToMainMenu();
        play.Do("click Levels");
        look = play.Do("look");
        Assert.Contains("star_full", look.Split('\n').Single(l => l.StartsWith("Level1Star3 ")));
        Assert.DoesNotContain("Level2Lock", look);
    }

    [Fact]
    public void Starting_a_level_clears_the_sauce_off_the_walls()
    {
        var play = new Play().Level(2);
        // The tilted shot misses the belts and paints the back wall, and within 2 s no
        // P3D_Explosion object is left.
        play.Do("drag 0 150", "tap", "wait 2");
        var wall = Play.Find("WallBack");
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Play.Paint(wall));
        Assert.Empty(Object.FindObjectsOfType<P3D_Explosion>());
        play.Do("drag 0 -150", "click Pause", "click QuitLevel", "wait 2.1", "click Continue", "click Level2");
        // Starting level 2 again resets the wall's paint to the default color.
        Assert.Equal(default(Color), Play.Paint(wall));
    }

    [Fact]
    public void A_belt_hides_and_shows_its_units_with_their_food_and_an_order_shows_complete()
    {
        var play = new Play().Level(1);
        var food = play.WaitFor(Food.BURGER);
        var belt = Play.Find("BottomBelt").GetComponent<ConveyorBelt>();
        belt.Hide();
        var look = play.Do("look");
        Assert.DoesNotContain("BottomUnit", look);
        // The leading newline makes the match start a line, so an object such as
        // "OrderBurger(Clone)" does not count.
        Assert.DoesNotContain("\nBurger(Clone)", look);
        // A hidden belt also turns off its food's collider, so food on it cannot be hit.
        Assert.False(food.GetComponent<Collider>().enabled);
        belt.Show();
        Assert.Contains("\nBurger(Clone)", play.Do("look"));
        Assert.True(food.GetComponent<Collider>().enabled);
        Play.Find("OrderBurger(Clone)").GetComponent<OrderFood>().Complete();
        Assert.Contains("complete", play.Do("look"));
    }

    [Fact]
    public void Gyro_and_swipe_controllers_turn_their_object()
    {
        // The Play session only sets up the host. The two controllers are then fed head pose and
        // touches through Host directly.
        new Play();
        var gyro = new GameObject("Gyro").AddComponent<GyroController>();
        var swipe = new GameObject("Swipe").AddComponent<SwipeController>();
        Host.SetHeadRotation(Quaternion.Euler(5, 30, 0));
        Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -5) });
        Host.Step();
        Assert.Equal(Quaternion.Euler(5, 30, 0), gyro.transform.localRotation);
        // A touch moved by (10, -5) turns the swipe controller Euler(1, 2, 0), at 0.2 degrees per
        // unit as in the drag test.
        Assert.Equal(Quaternion.Euler(1, 2, 0), swipe.transform.localRotation);
        // With two touches, the swipe controller does not turn. Clearing touches afterwards leaves
        // no input for later steps.
        Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) }, new Touch { phase = TouchPhase.Moved });
        Host.Step();
        Host.SetTouches();
        Assert.Equal(Quaternion.Euler(1, 2, 0), swipe.transform.localRotation);
    }
}

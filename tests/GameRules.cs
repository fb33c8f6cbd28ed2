/*
 * Tests the game's rules by driving it through Play, using scripted commands such as "click",
 * "tap", "wait" and "look", and by calling components fetched with Play.Find and Play.The. Each
 * test builds its own Play, stopping either at the main menu or inside a level, and then checks
 * what the game does next. BeltSpeed is the one shared helper, and it moves game time on as it
 * measures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the game's jobs rest on.
public class GameRules
{
    // The speed of a belt's units over the next frame; a unit that wraps round is outvoted
    static float BeltSpeed(Play play, string belt)
    {
        var units = Object.FindObjectsOfType<ConveyorUnit>().Where(u => u.transform.parent.name == belt).ToList();
        var before = units.Select(u => u.transform.position.x).ToList();
        play.Do("wait 0.02");
        // The middle of the sorted displacements ignores a unit that wrapped back to the belt's
        // start with a large jump, as long as most units moved normally.
        var moves = units.Select((u, i) => u.transform.position.x - before[i]).OrderBy(d => d).ToList();
        // Dividing the move by the 0.02 s wait gives units per second, rounded to two decimals.
        // For example, a median move of 0.01398 gives 0.699, then 69.9, then 70, then 0.7.
        return Mathf.RoundToInt(moves[moves.Count / 2] / 0.02f * 100) / 100f;
    }

    [Fact]
    public void A_chosen_level_ignores_further_clicks_until_the_menu_shows_again()
    {
        var play = new Play().ToMainMenu();
        // Scoring level 1 opens level 2, as the progress test shows, so the Level2 click below
        // would be a valid choice if the menu still took clicks.
        GameModeAndLevel.current.setScore(1, 1);
        play.Do("click Levels", "click Level1");
        // clicks that come in the same frame, before the menu has moved away
        foreach (var name in new[] { "Level2", "Next", "Prev" }) Play.Find(name).GetComponent<EventTrigger>().PointerClick.Invoke();
        Assert.Equal(1, GameModeAndLevel.current.getCurrentLevel());
        Assert.Equal(1, Play.Find("Level1").GetComponent<LevelButton>().level);
        Assert.Single(Object.FindObjectsOfType<OrderFood>(), o => o.name == "OrderBurger(Clone)");
    }

    [Fact]
    public void A_shot_inside_the_cooldown_is_dropped()
    {
        var play = new Play().Level(2);
        // The 0.32 s gap falls inside the cooldown, so only the first tap made a shot body.
        play.Do("tap", "wait 0.32", "tap");
        Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        play.Do("tap");
        Assert.Equal(2, Object.FindObjectsOfType<Rigidbody>().Length);
    }

    [Fact]
    public void A_wrong_or_an_extra_sauce_marks_the_food_wrong_and_it_counts_no_more()
    {
        var play = new Play().Level(1);
        var fries = play.WaitFor(Food.FRIES);
        play.ChangeSauceTo(SauceManager.MUSTARD);
        play.Shoot(fries);
        Assert.Equal("wrong", fries.correctWrongRend.sprite.name);
        play.ChangeSauceTo(SauceManager.KETCHUP);
        play.Shoot(fries);
        Assert.Equal("wrong", fries.correctWrongRend.sprite.name);

        var burger = play.WaitFor(Food.BURGER);
        play.Shoot(burger);
        // One ketchup shot leaves the burger unmarked; the second shot is an extra sauce.
        Assert.False(burger.correctWrongRend.enabled);
        play.Shoot(burger);
        Assert.Equal("wrong", burger.correctWrongRend.sprite.name);
        Assert.Equal("", Play.Find("Done1").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("", Play.Find("Done2").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void A_goal_reached_shows_its_check_rings_and_stops_that_food_and_the_last_wins()
    {
        var play = new Play().Level(1);
        var orders = Play.The<OrderGenerator>();
        var foods = Play.The<FoodGenerator>();
        // Four fries reach the fries goal: Done2's check ring lights, Done1's does not, and the
        // bell sounds.
        for (var i = 0; i < 4; i++) orders.IncreaseDone(Food.FRIES);
        Assert.True(Play.Find("Done2Check").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Play.Find("Done1Check").GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("sounds: bell", play.Do("look"));
        // Thirty draws on the bottom belt give no fries once the fries goal is met.
        Assert.DoesNotContain(Enumerable.Range(0, 30).Select(i => foods.GenerateOrNot(ConveyorBelt.BOTTOM)), t => t == Food.FRIES);
        Assert.False(orders.GetAreGoalsCompleted());
        for (var i = 0; i < 3; i++) orders.IncreaseDone(Food.BURGER);
        // Three burgers complete the last goal, and that moves the game to the game-over state.
        Assert.True(orders.GetAreGoalsCompleted());
        Assert.Equal(GameManager.GAMEOVER_STATE, Play.The<GameManager>().GetCurrentState());
        orders.IncreaseDone(Food.BURGER);
        Assert.Equal("3", Play.Find("Done1").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Foods_come_by_their_belts_pattern_and_every_pool_is_enough()
    {
        new Play().Level(1);
        var foods = Play.The<FoodGenerator>();
        // Select is lazy, so the six calls run inside Assert.Equal. A negative result means no
        // food, and level 1's bottom belt makes food on the first of every three calls.
        var every2 = Enumerable.Range(0, 6).Select(i => foods.GenerateOrNot(ConveyorBelt.BOTTOM) >= 0);
        Assert.Equal(new[] { true, false, false, true, false, false }, every2);

        new Play().Level(2);
        foods = Play.The<FoodGenerator>();
        // ToArray stops the calls from repeating each time the expected array reads everyOther[0].
        // Only alternation is checked, not which phase comes first.
        var everyOther = Enumerable.Range(0, 4).Select(i => foods.GenerateOrNot(ConveyorBelt.MIDDLE) >= 0).ToArray();
        Assert.Equal(new[] { everyOther[0], !everyOther[0], everyOther[0], !everyOther[0] }, everyOther);

        // fries alone on each pattern, on a belt at one unit a second that reverses after the steps that fill it most
        // (half a step after them, counting the half second pause); a pool too small logs an error, which Do fails on
        var worst = new[] { new[] { 12, 2, 1 }, new[] { 13 }, new[] { 12, 3 }, new[] { 17, 7 }, new int[0] };
        for (var pattern = 0; pattern < worst.Length; pattern++)
        {
            var play = new Play().ToMainMenu();
            var belt = Play.The<LevelGenerator>().conveyorBeltBottomObj.GetComponent<ConveyorBelt>();
            Play.The<Clock>().SetTime(140);
            belt.gameObject.SetActive(true);
            // A goal of 99 is far beyond what the 42-second run can make, so a reached goal cannot
            // stop the fries.
            Play.The<OrderGenerator>().SetOrder(new[] { Food.FRIES }, new[] { new[] { SauceManager.KETCHUP } }, new[] { 99 });
            Play.The<FoodGenerator>().SetFoods(ConveyorBelt.BOTTOM, new[] { Food.FRIES }, pattern);
            belt.SetSpeed(1);
            var stops = new float[3];
            // Each stop is the running sum of steps plus half a second per pause so far, so { 12,
            // 2, 1 } gives 12.5, 15 and 16.5. Unused stops stay 0, which means the empty pattern
            // passes three zeros.
            for (var i = 0; i < worst[pattern].Length; i++) stops[i] = worst[pattern].Take(i + 1).Sum() + 0.5f * (i + 1);
            belt.SetStopTimes(stops[0], stops[1], stops[2]);
            Play.The<GameManager>().StartGame();
            play.Do("wait 42");
        }
    }

    [Fact]
    public void Belts_stop_and_reverse_at_each_of_their_stop_times()
    {
        var play = new Play().Level(19);
        // This Select is lazy too, so each wait and reading runs in order inside Assert.Equal. The
        // samples fall near 29.8, 30.12, 30.64, 59.66 and 60.68 s, and show the belt going
        // backward, paused, forward, still forward, then reversed again.
        var speeds = new[] { "wait 29.8", "wait 0.3", "wait 0.5", "wait 29", "wait 1" }.Select(w =>
        {
            play.Do(w);
            return BeltSpeed(play, "BottomBelt");
        });
        Assert.Equal(new[] { -0.7f, 0, 0.7f, 0.7f, -0.7f }, speeds);
    }

    [Fact]
    public void The_stars_follow_the_time_taken()
    {
        var play = new Play().Level(1);
        var clock = Play.The<Clock>();
        var scores = new[] { 90.5f, 91.5f, 119.5f }.Select(t =>
        {
            // Each wait brings the clock up to the absolute time t, and the invariant culture
            // keeps a decimal point under any locale.
            play.Do("wait " + (t - clock.GetTimePassed()).ToString(System.Globalization.CultureInfo.InvariantCulture));
            return clock.CalculateScore();
        });
        // Three stars at 90.5 s and two at 91.5 s put the three-star limit between those two
        // times.
        Assert.Equal(new[] { 3, 2, 1 }, scores);
    }

    [Fact]
    public void Leaving_the_app_keeps_the_game_paused_only_while_the_pause_menu_is_open()
    {
        var play = new Play().Level(2);
        var manager = Play.The<GameManager>();
        play.Do("leave");
        Assert.Equal(GameManager.PAUSE_STATE, manager.GetCurrentState());
        play.Do("return");
        Assert.Equal(GameManager.PLAY_STATE, manager.GetCurrentState());

        play.Do("click Pause", "leave", "return");
        Assert.Equal(GameManager.PAUSE_STATE, manager.GetCurrentState());
        play.Do("click Resume");
        Assert.Equal(GameManager.PLAY_STATE, manager.GetCurrentState());

        // Quitting through the pause menu saves no score for the level and shows no full star.
        play.Do("click Pause", "click QuitLevel", "wait 2.1");
        Assert.Equal(0, GameModeAndLevel.current.getScore(2));
        Assert.DoesNotContain("star_full", play.Do("look"));
    }

    [Fact]
    public void Progress_keeps_the_best_score_and_opens_levels_up_to_the_last()
    {
        new Play();
        var progress = GameModeAndLevel.current;
        Assert.Equal(1, progress.getMaxLevel());
        progress.setScore(1, 3);
        // A lower later score keeps the best one, and scoring level 1 opens level 2.
        progress.setScore(1, 1);
        Assert.Equal(3, progress.getScore(1));
        Assert.Equal(2, progress.getMaxLevel());
        for (var level = 2; level <= 20; level++) progress.setScore(level, 1);
        progress.setScore(5, 2);
        // Scores for all twenty levels leave the maximum at 20, and a better later score on level
        // 5 replaces its 1.
        Assert.Equal(20, progress.getMaxLevel());
        Assert.Equal(2, progress.getScore(5));
    }

    [Fact]
    public void The_joystick_instructions_show_only_the_first_time_and_only_for_swipe()
    {
        var play = new Play().ToMainMenu();
        play.Do("click Levels", "click Level1", "wait 0.1");
        Assert.DoesNotContain("joystick_instructions", play.Do("look"));
        play.Do("wait 2", "click Pause", "click QuitLevel", "wait 2.1", "click Continue", "click Prev", "click Controls", "click Swipe");
        play.Do("click Levels", "click Level1", "wait 0.1");
        // Only the first level start after choosing Swipe shows the instructions; the second start
        // below does not.
        Assert.Contains("joystick_instructions", play.Do("look"));
        play.Do("wait 2", "click Pause", "click QuitLevel", "wait 2.1", "click Continue", "click Level1", "wait 0.1");
        Assert.DoesNotContain("joystick_instructions", play.Do("look"));
    }
}

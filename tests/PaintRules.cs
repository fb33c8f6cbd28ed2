/*
 * Tests the edge cases of the painting components, reusing the scene and ball helpers from
 * PaintJobs through using static. Each test builds its own scene and sets a component at a
 * boundary: a null point, no hits, an interval, the end of a fade, a group mask, or a zero or
 * negative timer. It then checks the inert case and, where shown, the case just past it.
 */
using System.Collections.Generic;
using PaintIn3D;
using UnityEngine;
using Xunit;
using static PaintJobs;

// The rules, branches and error paths that the painting jobs rest on.
public class PaintRules
{
    [Fact]
    public void A_null_point_or_one_without_a_paintable_does_nothing_and_starts_no_cooldown()
    {
        Scene();
        var ball = Ball(Vector3.zero);
        // Interval 10 here and on the spawner means that any cooldown started by the null calls
        // would drop the valid calls at the end.
        var painter = On<P3D_Painter>();
        (painter.Interval, painter.Brush.Color) = (10, Red);
        painter.PaintAt(null);
        painter.PaintAt(new P3D_Point());
        var preview = On<P3D_PainterPreview>();
        P3D_BrushPreview.Shown.Clear();
        preview.PaintAt(null);
        var read = Reader();
        read.PaintAt(new P3D_Point());
        var spawner = On<P3D_Spawner>();
        spawner.Interval = 10;
        spawner.Prefabs.Add(Host.MakePrefab(new GameObject("Thing")));
        // The cast selects the P3D_Point overload.
        spawner.SpawnAt((P3D_Point)null);
        Assert.Equal(0, Painted(ball));
        Assert.Empty(P3D_BrushPreview.Shown);
        Assert.Equal(Color.white, read.Target.color);
        Assert.Null(GameObject.Find("Thing(Clone)"));

        // These calls go through, which shows the empty calls started no cooldown.
        painter.PaintAt(Front());
        spawner.SpawnAt(Vector3.zero);
        Assert.NotEqual(0, Painted(ball));
        Assert.NotNull(GameObject.Find("Thing(Clone)"));
    }

    [Fact]
    public void Hit_finders_that_find_nothing_fire_no_event()
    {
        Scene();
        var hits = 0;
        var raycast = On<P3D_HoldToRaycast>();
        raycast.OnHit.AddListener(p => hits++);
        // Start and End are both tool objects at the origin, and the scene has no paintable, so no
        // finder has anything to hit.
        var between = On<P3D_OnBetween>();
        (between.SearchUsing, between.Start, between.End) = (P3D_OnBetween.SearchType.All, raycast.transform, between.transform);
        between.OnHit.AddListener(p => hits++);
        var proximity = On<P3D_OnProximity>();
        proximity.SearchUsing = P3D_OnProximity.SearchType.PerpendicularAll;
        proximity.OnHit.AddListener(p => hits++);
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Run(1);
        Assert.Equal(0, hits);
    }

    [Fact]
    public void Intervals_drop_calls_until_they_pass_and_zero_lets_every_call_through()
    {
        var (_, painter) = PaintedRed();
        var read = Reader();
        read.Interval = 0.5f;
        read.PaintAt(Front());
        painter.Brush.Color = Color.black;
        // The painter turns the middle black, but this read falls inside the 0.5 s interval and is
        // dropped, so Target keeps red.
        painter.PaintAt(Front());
        read.PaintAt(Front());
        Assert.Equal(Red, read.Target.color);
        Host.Run(0.52f);
        read.PaintAt(Front());
        Assert.Equal(Color.black, read.Target.color);

        var searches = 0;
        var between = On<P3D_OnBetween>();
        (between.Interval, between.Start, between.End) = (0, new GameObject("Start").transform, new GameObject("End").transform);
        between.Start.position = new Vector3(0, 0, -5);
        between.End.position = new Vector3(0, 0, 2);
        between.OnHit.AddListener(p => searches++);
        Host.Run(0.1f);
        // With Interval 0, the search fires five times over 0.1 s along a segment from z -5 to 2
        // that crosses the ball.
        Assert.Equal(5, searches);
    }

    [Fact]
    public void A_faded_rect_is_trimmed_and_no_longer_changed()
    {
        var (ball, _) = FadingPaint(0.5f);
        Host.Run(1);
        Assert.Equal(0, Painted(ball));
        // A pixel set red after the fade finished stays red, so the faded area is no longer
        // changed.
        Canvas(ball).SetPixel(8, 8, Red);
        Host.Run(1);
        Assert.Equal(Red, Canvas(ball).GetPixel(8, 8));
    }

    [Fact]
    public void A_brush_across_the_textures_edge_paints_its_whole_disc_and_all_of_it_fades()
    {
        var (ball, painter) = FadingPaint(0.5f);
        var whole = Painted(ball);
        Host.Run(0.6f);
        // The raycast's own UV is used here, not the middle that Front forces. The disc painted
        // there must cover as many pixels as the centred one and fade fully within another 0.6 s.
        painter.PaintAt(P3D_Paintable.SceneFindRaycastNearest(new Vector3(0, 0, -5), Vector3.forward, 10, -1, true));
        Assert.Equal(whole, Painted(ball));
        Host.Run(0.6f);
        Assert.Equal(0, Painted(ball));
    }

    [Fact]
    public void A_delay_painted_on_both_textures_runs_its_set_time()
    {
        var (delayed, _) = DelayedPaint();
        Host.Run(0.95f);
        // At 0.95 s the 1 s delay still holds full red, and at 1.8 s the 1 s fade has not yet
        // finished.
        Assert.Contains(Red, Canvas(delayed).GetPixels());
        Host.Run(0.85f);
        Assert.NotEqual(0, Painted(delayed));
    }

    [Fact]
    public void Paint_goes_only_on_the_groups_in_the_mask()
    {
        Scene();
        var ball = Ball(Vector3.zero);
        ball.Textures[0].Group = 1;
        var painter = On<P3D_Painter>();
        (painter.Brush.Color, painter.GroupMask) = (Red, 1);
        painter.PaintAt(Front());
        // A texture in group 1 is skipped under mask 1 and painted under mask 2, the bit for group
        // 1.
        Assert.Equal(0, Painted(ball));
        painter.GroupMask = 2;
        painter.PaintAt(Front());
        Assert.NotEqual(0, Painted(ball));
    }

    [Fact]
    public void Timers_and_thresholds_hold_their_edges()
    {
        Scene();
        var fired = new List<string>();
        var never = On<P3D_OnDelay>();
        // Seconds 0 never fires, and Seconds -1 keeps the destroyer alive until its first hit.
        never.Seconds = 0;
        never.OnDelay.AddListener(() => fired.Add("delay"));
        var lasting = On<P3dDestroyer>("Lasting");
        (lasting.Seconds, lasting.SecondsPerHit) = (-1, 10);

        Ball(Vector3.zero, 0.5f, "Food");
        var slow = new GameObject("Slow");
        slow.AddComponent<SphereCollider>().radius = 0.1f;
        slow.AddComponent<Rigidbody>().velocity = Vector3.forward;
        slow.transform.position = new Vector3(0, 0, -0.59f);
        var onCollision = slow.AddComponent<P3D_OnCollision>();
        onCollision.OnCollisionFood.AddListener(p => fired.Add("food"));
        // The slow shot starts overlapping the ball by 0.01 while moving at 1 unit a second, and
        // no food event fires.
        Host.Run(1);
        Assert.Empty(fired);
        Assert.NotNull(GameObject.Find("Lasting"));
        lasting.HandleHit(Vector3.zero, Vector3.up, false, 1);
        Host.Step();
        Assert.Null(GameObject.Find("Lasting"));

        var explosion = Host.MakePrefab(new GameObject("Explosion")).AddComponent<P3D_Explosion>();
        // With MaxDelay 0, the explosion reports its hit in its first step instead of after a
        // wait.
        explosion.MaxDelay = 0;
        explosion.OnHit.AddListener(p => fired.Add("hit"));
        Object.Instantiate(explosion, new Vector3(0, 0, -0.7f), Quaternion.identity);
        Host.Step();
        Assert.Contains("hit", fired);
    }
}

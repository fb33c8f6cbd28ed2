/*
 * Tests each painting component on objects built in an empty scene, and provides helpers that
 * PaintRules reuses. Scene resets the game and input and places a camera at (0, 0, -5). Ball adds
 * a paintable sphere with a 16x16 texture. Front raycasts along +z to the nearest paintable and
 * pins the hit to the texture's middle. PaintedRed, FadingPaint and DelayedPaint build on one
 * another to give a ball that is already painted. Host.Step advances one frame and Host.Run a span
 * of time, so components act only when a test steps them.
 */
using System.Collections.Generic;
using System.Linq;
using PaintIn3D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the painting components, each on an object in a scene run by the stand-in.
public class PaintJobs
{
    public static readonly Color Red = new Color(1, 0, 0);

    // An empty scene with a main camera at (0, 0, -5) looking at the origin, and no input
    public static Camera Scene()
    {
        // A new Play resets game state, and loading the registered Empty scene, whose setup does
        // nothing, drops the objects of the previous scene.
        new Play();
        Host.RegisterScene("Empty", () => { });
        SceneManager.LoadScene("Empty");
        Host.SetKey(KeyCode.Mouse0, false);
        // Rays from this pointer position run straight along +z, as the raycast hits at (0, 0,
        // -0.5) show; the mouse key and all four axes start released.
        Host.SetMouse(new Vector3(960, 540));
        foreach (var axis in new[] { "Vertical", "Horizontal", "Mouse X", "Mouse Y" }) Host.SetAxis(axis, 0);
        var camera = new GameObject("Camera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -5);
        return camera;
    }

    public static P3D_Paintable Ball(Vector3 position, float radius = 0.5f, string tag = "Untagged")
    {
        // The mesh is empty, so hits come from the sphere collider of the given radius. The tag
        // lets collision tests route by it, and the 16x16 texture on _MainTex becomes the canvas.
        var g = new GameObject("Paintable") { tag = tag };
        g.transform.position = position;
        var material = new Material();
        material.SetTexture("_MainTex", new Texture2D(16, 16));
        g.AddComponent<MeshRenderer>().sharedMaterial = material;
        g.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        g.AddComponent<SphereCollider>().radius = radius;
        return g.AddComponent<P3D_Paintable>();
    }

    public static Texture2D Canvas(P3D_Paintable p) => p.Textures[0].Canvas.Texture;

    /// <summary>
    /// Counts the pixels that are not pure white, so a blank or fully faded canvas gives 0.
    /// </summary>
    public static int Painted(P3D_Paintable p) => Canvas(p).GetPixels().Count(c => c != Color.white);

    // The nearest paintable's point in front of the camera, at the middle of its texture
    public static P3D_Point Front(float distance01 = 0)
    {
        // The ray starts at the camera's position, reaches up to 10 units and covers every layer
        // (-1), so against the ball at the origin it hits (0, 0, -0.5). The UV is then forced to
        // the texture's middle, so paint lands there whatever UV the hit had, and Distance01 is
        // set for brushes that fade by distance.
        var point = P3D_Paintable.SceneFindRaycastNearest(new Vector3(0, 0, -5), Vector3.forward, 10, -1, true);
        (point.UV, point.Distance01) = (new Vector2(0.5f, 0.5f), distance01);
        return point;
    }

    public static T On<T>(string name = "Tool") where T : Component => new GameObject(name).AddComponent<T>();

    // A ball at the origin that a painter has just painted red, after before(ball) set it up
    public static (P3D_Paintable, P3D_Painter) PaintedRed(System.Action<P3D_Paintable> before = null)
    {
        Scene();
        var ball = Ball(Vector3.zero);
        // before runs after the ball exists and before any paint, so fades and extra textures are
        // in place when the red lands.
        before?.Invoke(ball);
        var painter = On<P3D_Painter>();
        painter.Brush.Color = Red;
        painter.PaintAt(Front());
        return (ball, painter);
    }

    // The same, with paint that fades back to white over fadeTime
    public static (P3D_Paintable, P3D_Painter) FadingPaint(float fadeTime) =>
        PaintedRed(ball => { ball.gameObject.AddComponent<P3D_SlowlyFade>().FadeTime = fadeTime; Host.Step(); });

    // A ball whose red paint waits DelayTime 1 on a second texture that the painter paints too, then fades over FadeTime 1
    public static (P3D_Paintable, P3D_Painter) DelayedPaint() => PaintedRed(ball =>
    {
        var delayTexture = new Texture2D(16, 16);
        // Setting _DelayTex on the renderer's material lets the slot (0, "_DelayTex") find it.
        ball.GetComponent<Renderer>().material.SetTexture("_DelayTex", delayTexture);
        // Adding the texture to Textures with its own canvas makes the painter paint it as well as
        // _MainTex.
        ball.Textures.Add(new P3dPaintableTexture { MaterialTexture = new P3dSlot(0, "_DelayTex"), Canvas = new P3D_Canvas { Texture = delayTexture } });
        // Red holds for DelayTime 1 and then fades over FadeTime 1, so it is still red at 0.95 s
        // and gone by 2.6 s.
        var fadeDelay = ball.gameObject.AddComponent<P3D_SlowlyFadeDelay>();
        (fadeDelay.FadeTime, fadeDelay.DelayTime, fadeDelay.DelayMaterialTexture) = (1, 1, new P3dSlot(0, "_DelayTex"));
        Host.Step();
    });

    public static P3D_ReadToImage Reader()
    {
        // The read color goes to an Image on its own object, and the tests compare Target.color
        // with the paint.
        var read = On<P3D_ReadToImage>();
        read.Target = On<Image>("Image");
        return read;
    }

    // Removes a tool, and what it found in its last frame
    static void Gone(Component tool, List<P3D_Point> hits)
    {
        // Destroy takes effect only after the step, and the tool may still report hits in that
        // frame, so the list is cleared after the step.
        Object.Destroy(tool.gameObject);
        Host.Step();
        hits.Clear();
    }

    [Fact]
    public void The_painter_paints_its_brush_and_color_and_angle_change_it()
    {
        Scene();
        var ball = Ball(Vector3.zero);
        var painter = On<P3D_Painter>();
        painter.Interval = 0.1f;
        painter.Brush.Color = Red;
        painter.PaintAt(Front());
        Assert.Contains(Red, Canvas(ball).GetPixels());

        var color = painter.gameObject.AddComponent<P3D_PainterColor>();
        color.Target = painter;
        color.Color = Color.black;
        color.ChangeColor();
        // This call is still within the 0.1 s interval of the first paint, so it is dropped and no
        // black appears until 0.12 s has run.
        painter.PaintAt(Front());
        Assert.DoesNotContain(Color.black, Canvas(ball).GetPixels());
        Host.Run(0.12f);
        painter.PaintAt(Front());
        Assert.Contains(Color.black, Canvas(ball).GetPixels());

        painter.Interval = 0;
        Host.Run(0.12f);
        painter.FadeByDistance = true;
        painter.Brush.Color = Color.white;
        // With FadeByDistance and Distance01 at 0.5, white goes on at half strength over the
        // black, giving (0.5, 0.5, 0.5).
        painter.PaintAt(Front(0.5f));
        Assert.Contains(new Color(0.5f, 0.5f, 0.5f), Canvas(ball).GetPixels());

        var angle = On<P3D_PainterAngle>("Mover");
        angle.Target = painter;
        Host.Step();
        angle.transform.position = new Vector3(1, 0, 1);
        Host.Step();
        // The angle follows each step's movement, measured from +z towards +x: a move of (1, 0, 1)
        // gives π/4, and the next move of (1, 0, 0) gives π/2.
        Assert.Equal(Mathf.PI / 4, painter.Brush.Angle, 4);
        angle.transform.position = new Vector3(2, 0, 1);
        Host.Step();
        Assert.Equal(Mathf.PI / 2, painter.Brush.Angle, 4);
    }

    [Fact]
    public void Each_hit_finder_and_search_type_finds_paintable_points()
    {
        Scene();
        var near = Ball(Vector3.zero);
        // This smaller ball sits behind the first along +z, so searches for all hits find two,
        // while searches for the nearest find only the ball at the origin.
        Ball(new Vector3(0, 0, 1.5f), 0.3f);
        var hits = new List<P3D_Point>();

        var raycast = On<P3D_HoldToRaycast>();
        raycast.OnHit.AddListener(p => hits.Add(P3D_Point.Spawn(p)));
        // Each search type, pressed and released over two steps, must report exactly one hit at
        // the near ball's front.
        foreach (P3D_HoldToRaycast.SearchType search in System.Enum.GetValues(typeof(P3D_HoldToRaycast.SearchType)))
        {
            raycast.SearchUsing = search;
            Host.SetKey(KeyCode.Mouse0, true);
            Host.Step();
            Host.SetKey(KeyCode.Mouse0, false);
            Host.Step();
            Assert.Equal(new Vector3(0, 0, -0.5f), hits.Single().Position);
            hits.Clear();
        }
        Gone(raycast, hits);

        var substep = On<P3D_HoldToRaycastSubstep>();
        substep.OnHit.AddListener(p => hits.Add(p));
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Step();
        Host.SetMouse(new Vector3(970, 540));
        Host.Step();
        Host.SetKey(KeyCode.Mouse0, false);
        // The test expects one hit from the press frame and eleven from the frame in which the
        // pointer moved 10 pixels.
        Assert.Equal(1 + 11, hits.Count);
        Gone(substep, hits);

        foreach (P3D_Explosion.SearchType search in System.Enum.GetValues(typeof(P3D_Explosion.SearchType)))
        {
            var explosion = Host.MakePrefab(new GameObject("Explosion")).AddComponent<P3D_Explosion>();
            explosion.SearchUsing = search;
            explosion.Radius = 1;
            explosion.OnHit.AddListener(p => hits.Add(P3D_Point.Spawn(p)));
            // The explosion is placed 0.2 from the near ball's front at -0.5 with radius 1. The
            // far ball's front at 1.2 is 1.9 away, so every hit is on the near ball.
            Object.Instantiate(explosion, new Vector3(0, 0, -0.7f), Quaternion.identity);
            // Nothing is reported in the first step; the hits arrive within 0.26 s.
            Host.Step();
            Assert.Empty(hits);
            Host.Run(0.26f);
            Assert.NotEmpty(hits);
            Assert.All(hits, p => Assert.Same(near, p.Paintable));
            hits.Clear();
        }

        var between = On<P3D_OnBetween>();
        (between.Start, between.End) = (new GameObject("Start").transform, new GameObject("End").transform);
        (between.Start.position, between.End.position) = (new Vector3(0, 0, -2), new Vector3(0, 0, 2));
        between.OnHit.AddListener(p => hits.Add(P3D_Point.Spawn(p)));
        // The segment from z -2 to 2 crosses both balls. All reports two hits and the other types
        // report one, and the near ball comes last in every case.
        foreach (var (search, count) in new[] { (P3D_OnBetween.SearchType.Nearest, 1), (P3D_OnBetween.SearchType.All, 2), (P3D_OnBetween.SearchType.NearestRaycast, 1) })
        {
            between.SearchUsing = search;
            Host.Run(1);
            Assert.Equal(count, hits.Count);
            Assert.Same(near, hits.Last().Paintable);
            hits.Clear();
        }
        Gone(between, hits);

        var proximity = On<P3D_OnProximity>();
        // At z 0.9 the finder lies between the balls, 0.4 from the near ball's surface and 0.3
        // from the far one's.
        proximity.transform.position = new Vector3(0, 0, 0.9f);
        proximity.OnHit.AddListener(p => hits.Add(P3D_Point.Spawn(p)));
        foreach (var (search, count) in new[] { (P3D_OnProximity.SearchType.Nearest, 1), (P3D_OnProximity.SearchType.PerpendicularAll, 2), (P3D_OnProximity.SearchType.PerpendicularNearest, 1) })
        {
            proximity.SearchUsing = search;
            Host.Run(1);
            Assert.Equal(count, hits.Count);
            hits.Clear();
        }
        Gone(proximity, hits);

        var proximitySubstep = On<P3D_OnProximitySubstep>();
        proximitySubstep.OnHit.AddListener(p => hits.Add(p));
        proximitySubstep.Size = Vector3.one * 5;
        Host.Step();
        hits.Clear();
        // Hits from the step after the size change are cleared, so only the four hits from moving
        // 3.5 units along x are counted.
        proximitySubstep.transform.position = new Vector3(3.5f, 0, 0);
        Host.Step();
        Assert.Equal(4, hits.Count);
    }

    [Fact]
    public void Collision_finders_route_by_tag_and_find_the_paintable_point()
    {
        Scene();
        var food = Ball(Vector3.zero, 0.5f, "Food");
        var shot = new GameObject("Shot");
        shot.AddComponent<SphereCollider>().radius = 0.1f;
        shot.AddComponent<Rigidbody>().velocity = Vector3.forward * 5;
        // The shot's front is at -0.55, just 0.05 short of the ball's surface, and at speed 5 it
        // reaches the ball within one step.
        shot.transform.position = new Vector3(0, 0, -0.65f);
        var onCollision = shot.AddComponent<P3D_OnCollision>();
        onCollision.FindPaintablePoint = true;
        onCollision.MaxDistance = 0.3f;
        var routes = new List<string>();
        onCollision.OnCollisionFood.AddListener(p => routes.Add("food"));
        onCollision.OnCollisionWall.AddListener(p => routes.Add("wall"));
        onCollision.OnCollisionOther.AddListener(p => routes.Add("other"));
        onCollision.OnCollisionPaintablePoint.AddListener(p => routes.Add("point " + p.Position));
        var onContact = shot.AddComponent<P3D_OnContact>();
        onContact.FindPaintablePoint = true;
        onContact.OnContact.AddListener(c => routes.Add("contact " + c.point));
        onContact.OnContactPaintablePoint.AddListener(p => routes.Add("contact point"));
        Host.Step();
        // The events fire in this order: the tag route, then the paintable point within
        // MaxDistance, then the raw contact, then the contact's paintable point.
        Assert.Equal(new[] { "food", "point (0.00, 0.00, -0.50)", "contact (0.00, 0.00, -0.50)", "contact point" }, routes);
        routes.Clear();
        food.tag = "Wall";
        Host.Step();
        food.tag = "Player";
        Host.Step();
        // Wall and any other tag take their own routes. The collision's paintable point fires only
        // on the food route, while the contact events fire every time.
        Assert.Equal(new[] { "wall", "contact (0.00, 0.00, -0.50)", "contact point", "other", "contact (0.00, 0.00, -0.50)", "contact point" }, routes);

        var particles = On<P3D_OnParticleCollision>("Particles");
        particles.FindPaintablePoint = true;
        var found = new List<Vector3>();
        particles.OnCollision.AddListener(e => found.Add(e.intersection));
        particles.OnCollisionPaintablePoint.AddListener(p => found.Add(p.Position));
        Host.ParticleCollision(particles.GetComponent<ParticleSystem>(), food.gameObject,
            new ParticleCollisionEvent(new Vector3(0.55f, 0, 0), Vector3.right), new ParticleCollisionEvent(new Vector3(0, 2, 0), Vector3.up));
        // The event at 0.55 is 0.05 from the surface and yields a point snapped to (0.5, 0, 0).
        // The event at (0, 2, 0) is 1.5 away and yields only its raw intersection.
        Assert.Equal(new[] { new Vector3(0.55f, 0, 0), new Vector3(0.5f, 0, 0), new Vector3(0, 2, 0) }, found);
    }

    [Fact]
    public void Spawners_make_their_prefabs_at_the_point_the_key_or_the_event_gives()
    {
        var camera = Scene();
        Ball(Vector3.zero);
        var prefab = Host.MakePrefab(new GameObject("Thing"));
        prefab.AddComponent<Rigidbody>();
        GameObject[] Things() => Object.FindObjectsOfType<Rigidbody>().Select(r => r.gameObject).Where(g => g.name == "Thing(Clone)").ToArray();

        var spawner = On<P3D_Spawner>();
        spawner.Prefabs.Add(prefab);
        spawner.PrefabsNoPaint.Add(prefab);
        spawner.Interval = 0.5f;
        spawner.Offset = 0.25f;
        // Offset moves the spawn 0.25 along the normal, so (0, 1, 0) becomes (0, 1.25, 0). The
        // SpawnAtNoPaint call right after falls inside the 0.5 s interval and makes nothing.
        spawner.SpawnAt(new P3D_Point { Position = Vector3.up, Normal = Vector3.up });
        spawner.SpawnAtNoPaint(Vector3.zero);
        Assert.Equal(new Vector3(0, 1.25f, 0), Things().Single().transform.position);
        Host.Run(0.52f);
        spawner.SpawnAtNoPaint(Vector3.right);
        Assert.Equal(2, Things().Length);
        foreach (var g in Things()) Object.Destroy(g);
        spawner.Interval = 0;
        Host.Run(0.52f);
        spawner.transform.position = new Vector3(0, -1, 0);
        spawner.Spawn();
        spawner.SpawnAt(new ParticleCollisionEvent(new Vector3(-1, 0, 0), new Vector3(-1, 0, 0)));
        var shot = new GameObject("Shot");
        shot.AddComponent<SphereCollider>().radius = 0.1f;
        shot.AddComponent<Rigidbody>().velocity = Vector3.forward * 5;
        shot.transform.position = new Vector3(0, 0, -0.55f);
        shot.AddComponent<P3D_OnContact>().OnContact.AddListener(spawner.SpawnAt);
        // Destroy waits until the end of the step, so the shot still touches the ball at (0, 0,
        // -0.5), and its contact spawns a clone 0.25 out at -0.75.
        Object.Destroy(shot);
        Host.Step();
        Assert.Equal(new[] { new Vector3(0, 0, -0.75f), new Vector3(-1.25f, 0, 0), new Vector3(0, -1, 0) }, Things().Select(g => g.transform.position).OrderBy(p => p.z).ThenBy(p => p.x));
        foreach (var g in Things()) Object.Destroy(g);
        Host.Step();

        var shoot = camera.gameObject.AddComponent<P3D_PressToShoot>();
        shoot.Prefabs.Add(prefab);
        var spawn = camera.gameObject.AddComponent<P3D_PressToSpawn>();
        spawn.Prefabs.Add(prefab);
        var press = camera.gameObject.AddComponent<P3D_PressToThrow>();
        press.Prefabs.Add(prefab);
        // With the pointer at the top edge, the ray misses the ball. Exactly two clones appear,
        // both at the camera, and one moves along the pointer ray at speed 10.
        Host.SetMouse(new Vector3(960, 1080));
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Step();
        var made = Things().Select(g => g.transform.position).ToList();
        Assert.Equal(2, made.Count(p => p == camera.transform.position));
        Assert.DoesNotContain(made, p => p != camera.transform.position);
        Assert.Contains(Things(), g => Vector3.Distance(g.GetComponent<Rigidbody>().velocity, camera.ScreenPointToRay(new Vector3(960, 1080)).direction * 10) < 1e-3f);

        foreach (var g in Things()) Object.Destroy(g);
        Host.SetKey(KeyCode.Mouse0, false);
        Host.SetMouse(new Vector3(960, 540));
        // Releasing for one step makes the next press a new one. Pointed at the ball, that press
        // places a clone at (0, 0, -0.6).
        Host.Step();
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Step();
        Assert.Contains(Things(), g => g.transform.position == new Vector3(0, 0, -0.6f));
    }

    [Fact]
    public void Movers_follow_the_keys_the_mouse_and_the_camera()
    {
        var camera = Scene();
        var move = On<P3D_KeyboardMove>();
        Host.SetAxis("Vertical", 1);
        Host.Run(2);
        // After 2 s of full forward input, the mover has gone between 1 and 2 units along z, with
        // no sideways drift.
        Assert.InRange(move.transform.position.z, 1.0f, 2.0f);
        Assert.Equal(0, move.transform.position.x);

        var steer = On<P3D_KeyboardSteer>();
        Host.Run(1);
        var body = steer.GetComponent<Rigidbody>();
        Assert.Equal(1.0f, body.velocity.z, 3);
        Host.SetAxis("Vertical", 0);
        Host.SetAxis("Horizontal", 1);
        Host.Run(1);
        Assert.Equal(30.0f, body.angularVelocity.y, 3);

        var look = On<P3D_MouseLook>();
        Host.SetAxis("Mouse X", 1);
        Host.Run(1);
        // Mouse X turns the look only while the button is held. After 1 s held, TargetYaw is 100,
        // while the actual yaw lags between 80 and 100.
        Assert.Equal(0, look.TargetYaw);
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Run(1);
        Assert.Equal(100, look.TargetYaw, 3);
        Assert.InRange(look.transform.localEulerAngles.y, 80, 100);

        var weapon = On<P3D_Weapon>();
        weapon.Offset = new Vector3(0.5f, -0.5f, 1);
        Host.Run(2);
        // The offset is applied from the camera at (0, 0, -5), so (0.5, -0.5, 1) puts the weapon
        // at (0.5, -0.5, -4).
        Assert.Equal(new Vector3(0.5f, -0.5f, -4), weapon.transform.position);
    }

    [Fact]
    public void Paint_fades_back_to_the_target_color_with_or_without_a_delay()
    {
        var (ball, _) = FadingPaint(1);
        Host.Run(0.5f);
        Assert.True(Painted(ball) > 0);
        // Halfway through FadeTime 1, paint is still there but no pixel is pure red; by 1.1 s none
        // is left.
        Assert.DoesNotContain(Red, Canvas(ball).GetPixels());
        Host.Run(0.6f);
        Assert.Equal(0, Painted(ball));

        var (delayed, _) = DelayedPaint();
        Host.Run(2.6f);
        Assert.Equal(0, Painted(delayed));
    }

    [Fact]
    public void Read_to_image_shows_the_painted_color()
    {
        PaintedRed();
        var read = Reader();
        read.PaintAt(Front());
        Assert.Equal(Red, read.Target.color);
    }

    [Fact]
    public void The_preview_shows_where_and_how_the_brush_would_paint()
    {
        Scene();
        var ball = Ball(Vector3.zero);
        // Shown is static and outlives a single test, so it is emptied first.
        P3D_BrushPreview.Shown.Clear();
        var preview = On<P3D_PainterPreview>();
        preview.Brush.Color = Red;
        preview.PaintAt(Front());
        var shown = Assert.Single(P3D_BrushPreview.Shown);
        Assert.Same(ball.transform, shown.Target);
        Assert.Equal(Red, shown.Color);
        // Size matches the 16x16 texture, and Matrix maps its middle pixel (8.01, 8.01) to UV
        // (0.5, 0.5). The ball itself stays unpainted.
        Assert.Equal(new Vector2(16, 16), shown.Size);
        Assert.Equal(new Vector2(0.5f, 0.5f), shown.Matrix.MultiplyPoint(new Vector2(8.01f, 8.01f)));
        Assert.Equal(0, Painted(ball));
    }

    [Fact]
    public void Events_fire_on_awake_after_a_delay_and_on_paint_and_a_key_switches_objects()
    {
        Scene();
        var fired = new List<string>();
        var prefab = Host.MakePrefab(new GameObject("Prefab")).AddComponent<P3D_OnAwake>();
        prefab.OnAwake.AddListener(() => fired.Add("awake"));
        // Instantiating the prefab wakes its copy, and the delay fires 0.1 s later, giving the
        // order awake then delay.
        Object.Instantiate(prefab.gameObject);
        var delay = On<P3D_OnDelay>();
        delay.Seconds = 0.1f;
        delay.OnDelay.AddListener(() => fired.Add("delay"));
        Host.Run(1);
        Assert.Equal(new[] { "awake", "delay" }, fired);

        var ball = Ball(Vector3.zero);
        var other = Ball(Vector3.up * 3);
        ball.gameObject.AddComponent<P3D_OnPainted>().OnPainted.AddListener(p => fired.Add("painted"));
        On<P3D_Painter>().PaintAt(Front());
        // Painting the other ball does not fire this ball's OnPainted, so the list ends up holding
        // awake, delay and one painted.
        other.Paint(new P3D_Brush(), Front(), -1);
        Assert.Equal("painted", fired.Last());
        Assert.Equal(3, fired.Count);

        var hold = On<P3D_HoldToEnable>();
        var target = new GameObject("Target");
        var particles = target.AddComponent<ParticleSystem>();
        hold.GameObjects = new List<GameObject> { target };
        hold.ParticleSystems = new List<ParticleSystem> { particles };
        Host.Step();
        // Without the key held, the first step turns the object off and stops emission; holding
        // the key turns both back on.
        Assert.False(target.activeSelf);
        Assert.False(particles.emission.enabled);
        Host.SetKey(KeyCode.Mouse0, true);
        Host.Step();
        Assert.True(target.activeSelf);
        Assert.True(particles.emission.enabled);
    }

    [Fact]
    public void Destroyers_remove_their_target_and_a_slot_finds_its_texture()
    {
        Scene();
        var destroyer = On<P3D_Destroyer>();
        destroyer.Target = new GameObject("Target");
        destroyer.DestroyTarget();
        Assert.NotNull(GameObject.Find("Target"));
        Host.Step();
        Assert.Null(GameObject.Find("Target"));

        var timed = On<P3dDestroyer>("Timed");
        timed.Seconds = 0.1f;
        var hit = On<P3dDestroyer>("Hit");
        (hit.Seconds, hit.SecondsPerHit) = (25, 10);
        Host.Run(0.12f);
        Assert.Null(GameObject.Find("Timed"));
        hit.HandleHit(Vector3.zero, Vector3.up, false, 1);
        hit.HandleHit(Vector3.zero, Vector3.up, false, 1);
        hit.HandleHit(Vector3.zero, Vector3.up, true, 1);
        Host.Step();
        // Two hits flagged false and one flagged true leave the object in place; the next false
        // hit removes it.
        Assert.NotNull(GameObject.Find("Hit"));
        hit.HandleHit(Vector3.zero, Vector3.up, false, 1);
        Host.Step();
        Assert.Null(GameObject.Find("Hit"));

        var ball = Ball(Vector3.zero);
        var slot = new P3dSlot(0, "_MainTex");
        Assert.Same(Canvas(ball), slot.FindTexture(ball.gameObject));
        Assert.Null(new P3dSlot(1, "_MainTex").FindTexture(ball.gameObject));
    }
}

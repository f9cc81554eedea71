// Does Unity's part for the game's scripts: scenes, frames, keys, collisions and the screen.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    public static void Main()
    {
        // Build is handed over first, so it is already in place when the splash scene loads.
        Load("splash");
        var last = DateTime.Now;
        for (int frame = 1; ; frame++)
        {
            // Pausing 16 ms gives roughly 60 frames a second; the time passed to Step is read from
            // the clock, so it also covers the work done in each step.
            Thread.Sleep(16);
            // Reading does not block: with no key waiting, key is 0, which matches neither Space
            // nor Enter.
            var key = Console.KeyAvailable ? Console.ReadKey(true).Key : 0;
            if (key == ConsoleKey.Escape) return;
            var now = DateTime.Now;
            // Only Space and Enter reach the game, as "space" and "return"; any other key becomes
            // an empty name.
            Step((float)(now - last).TotalSeconds, key == ConsoleKey.Spacebar ? "space" : key == ConsoleKey.Enter ? "return" : "");
            last = now;
            // Every 30th frame, about every half second, one status line is printed.
            if (frame % 30 == 0) Console.WriteLine(Screenful());
        }
    }

    public static void Load(string scene)
    {
        // Assigned before every load, so scenes loaded later are also built by Build.
        SceneManager.build = Build;
        SceneManager.Load(scene);
    }

    static void Build(string scene)
    {
        // The splash scene gets a controller with two canvas groups and two audio sources, each on
        // its own object; any other scene name builds the game scene.
        if (scene == "splash")
        {
            var splash = Add<SplashController>();
            (splash.img1, splash.img2) = (Add<CanvasGroup>(), Add<CanvasGroup>());
            (splash.as1, splash.as2) = (Add<AudioSource>(), Add<AudioSource>());
            return;
        }
        var camera = Add<Camera>().transform;
        var ball = Add<player>();
        ball.transform.position = new(0, 0.537f, 0);
        camera.position = new(5, 1, 0);
        // The camera stands 5 to the side of the ball, so d = (-5, -0.463, 0): yaw is atan2(-5, 0)
        // = -90°, read back as 270, and pitch is about 5°.
        camera.LookAt(ball.transform.position);
        ball.gameObject.AddComponent<Renderer>();
        ball.emmitter = ball.gameObject.AddComponent<ParticleSystem>();
        (ball.go1, ball.go2, ball.go3) = (new GameObject(), new GameObject(), new GameObject());
        Add<FollowPlayer>().player = ball.gameObject;
        var game = Add<GameController>();
        game.PF_Obstacle = new GameObject("obstacle");
        game.PF_Obstacle.AddComponent<Obstacle>();
        // The constructor put the obstacle template on the scene list; taking it off keeps it out
        // of every Find call, so only copies made from it are found.
        SceneManager.objects.Remove(game.PF_Obstacle);
        (game.START, game.OVER) = (new GameObject(), new GameObject());
        game.OVER.AddComponent<Button>().onClick = game.INPUT_PlayAgain;
    }

    // Enter clicks the button while it shows.
    public static void Step(float deltaTime, string key)
    {
        // The button is searched among active objects only, and the ?. skips the click when none
        // is found; the click runs before the frame is stepped.
        if (key == "return") GameObject.FindObjectOfType<Button>()?.onClick();
        SceneManager.Frame(deltaTime, key);
        // Null in the splash scene, which does no harm there: that scene has no obstacles, so the
        // loop body never runs.
        var ball = GameObject.FindObjectOfType<player>();
        foreach (var o in GameObject.FindObjectsOfType<Obstacle>())
        {
            var d = o.transform.position - ball.transform.position;
            // A box test that needs every axis to differ by under 1, e.g. an obstacle at z 30
            // against the ball at z 29.2; it fires again on every frame the overlap lasts.
            if (Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1) ball.OnCollisionEnter(new() { gameObject = o.gameObject });
        }
    }

    /// <summary>
    /// Each call makes a separate GameObject that holds only the new component.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    static string Screenful()
    {
        var s = GameObject.FindObjectOfType<SplashController>();
        if (s != null) return $"splash {Screen.width}x{Screen.height} logo1 {s.img1.alpha:0.00} sound {s.as1.isPlaying} logo2 {s.img2.alpha:0.00} sound {s.as2.isPlaying}";
        // The game scene is assumed here: GameController.gc, a ball and an active camera must all
        // exist.
        var (g, b, c) = (GameController.gc, GameObject.FindObjectOfType<player>(), Camera.main.transform);
        var p = b.transform.position;
        return $"state {g.state} START {g.START.activeSelf} OVER {g.OVER.activeSelf} ball z {p.z:0.0} height {p.y:0.00} speed {b.speed:0.00} shown {b.GetComponent<Renderer>().enabled} sparks {b.emmitter.isPlaying} camera z {c.position.z:0.0} yaw {c.rotation.eulerAngles.y:0}";
    }
}

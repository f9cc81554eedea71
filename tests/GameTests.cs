/*
 * Drives the game with xUnit through Example.Load and Example.Step in fixed frames of 0.05 s, in
 * place of the console loop, and checks what the scripts leave on their objects. Each test loads
 * its own scene first. The Game and Ball properties look up the live controller and the first
 * active ball each time they are read. Crash sets up the last two tests by playing until the
 * controller's state reaches 2.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    static GameController Game => GameController.gc;
    static player Ball => GameObject.FindObjectOfType<player>();

    // Frames of 0.05 s, the key down in the first.
    static void Run(float seconds, string key = "")
    {
        // The frame count is seconds times 20 rounded to the nearest whole number, and the -0.5
        // keeps float error from adding or dropping a frame: 1 s gives 20 frames, 5.2 s gives 104,
        // and 0.05 s gives one.
        for (int i = 0; i < seconds * 20 - 0.5f; i++) Example.Step(0.05f, i == 0 ? key : "");
    }

    static player Crash()
    {
        Example.Load("scene");
        // Space is pressed only in the first frame, then the game steps one frame at a time until
        // the state reaches 2, for at most 2000 frames (100 s).
        for (int i = 0; i < 2000 && Game.state < 2; i++) Run(0.05f, i == 0 ? "space" : "");
        Run(0.05f);
        return Ball;
    }

    [Fact]
    public void Splash()
    {
        Example.Load("splash");
        var s = GameObject.FindObjectOfType<SplashController>();
        Run(1);
        // The runs add up, so the checks fall at 1 s, 6.2 s and 8.6 s; by the last one a ball must
        // exist.
        Assert.Equal((814, 0.5f, true), (Screen.width, MathF.Round(s.img1.alpha, 2), s.as1.isPlaying));
        Run(5.2f);
        Assert.Equal((0f, 1f, true), (s.img1.alpha, s.img2.alpha, s.as2.isPlaying));
        Run(2.4f);
        Assert.NotNull(Ball);
    }

    [Fact]
    public void Obstacles()
    {
        Example.Load("scene");
        var all = GameObject.FindObjectsOfType<Obstacle>();
        Assert.InRange(all.Length, 110, 190);
        // Every obstacle must be a clone of the template, placed at a z that is a multiple of 10
        // from 30 up to but not including 3000.
        Assert.All(all, o => Assert.Equal(("obstacle(Clone)", 0f, true), (o.gameObject.name, o.transform.position.z % 10, o.transform.position.z is >= 30 and < 3000)));
    }

    [Fact]
    public void StartARun()
    {
        Example.Load("scene");
        Run(0.05f);
        var ball = Ball.transform;
        Assert.Equal(90, MathF.Round(ball.rotation.eulerAngles.y));
        Run(5, "space");
        var p = ball.position;
        Assert.Equal((false, 0.537f, -5f, 3f, 5f), (Game.START.activeSelf, p.y, MathF.Round(Camera.main.transform.position.z - p.z), MathF.Round(Ball.speed), MathF.Round(p.z)));
    }

    [Fact]
    public void Jump()
    {
        Example.Load("scene");
        Run(3.1f, "space");
        Run(1.2f, "space");
        // The first Space starts the run and the second makes a jump; 1.2 s later the ball is near
        // height 2 while the follower stays at ground height.
        Assert.Equal((2f, 0.537f), (MathF.Round(Ball.transform.position.y), FollowPlayer.me.transform.position.y));
        Run(1.4f, "space");
        Assert.Equal(0.537f, Ball.transform.position.y);
    }

    [Fact]
    public void CrashEndsTheRun()
    {
        var ball = Crash();
        Assert.Equal((2, false, false, true), (Game.state, ball.GetComponent<Renderer>().enabled, ball.go1.activeSelf | ball.go2.activeSelf | ball.go3.activeSelf, ball.emmitter.isPlaying));
        Run(1.5f);
        // 1.5 s after the crash the sparks have stopped and the ball has slowed below 1.
        Assert.Equal((false, true), (ball.emmitter.isPlaying, ball.speed < 1));
    }

    [Fact]
    public void PlayAgain()
    {
        var ball = Crash();
        Run(0.1f, "return");
        // The ball found after the click must be a different object from the one that crashed.
        Assert.Equal((false, 0, true), (ball == Ball, Game.state, Game.START.activeSelf));
    }
}

/*
 * xUnit tests that drive Example.Do command by command and check either the returned text or the
 * scene objects directly. The constructor clears stored prefs and reloads the scene, so each test
 * starts from a fresh scene with no best score. The scene list, prefs and frame counter are static
 * and shared, so the tests rely on xUnit running one class's tests one after another. The expected
 * strings pin Screen's format exactly: two decimals for positions and one for tilt.
 */
using System;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;

/// <summary>
/// Plays SampleScene through the example's commands, one test for each job.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        SampleScene.Load();
    }

    [Fact]
    public void ClickOnTapAreaStartsTheRoundAndSpaceAloneDoesNot()
    {
        Animator animator = Find("Player").GetComponent<Animator>();
        Example.Do("space");
        // Gravity is off before the round, so after five frames the player and Pipe0 are still
        // where they were made.
        Assert.Contains("player y 0.00 tilt 0.0 | start shown | score 0 | obstacles Pipe0 (0.00, 0.00)", Example.Do("wait 5"));
        // The space press did not hide the start text, but the Tap click does.
        Assert.Contains("start hidden", Example.Do("click Tap"));
        Assert.True(animator.GetBool("isPlayingGame"));
        Assert.False(animator.enabled);
        // Nine frames after the click, Pipe0 has moved two units left, from x 0 to -2.
        Assert.Contains("obstacles Pipe0 (-2.00, 0.00)", Example.Do("wait 9"));
    }

    [Fact]
    public void TapPushesUpAndTiltsThenTheTiltDropsToMinus90AndStays()
    {
        Example.Do("click Tap");
        Example.Do("wait 40");
        Transform player = Find("Player").transform;
        float falling = player.GetComponent<Rigidbody2D>().velocity.y;
        // Space sets the tilt to 40 and raises the upward speed by more than 7 above the falling
        // speed measured just before.
        Assert.Contains("tilt 40.0", Example.Do("space"));
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > falling + 7);
        // A drop from 40 to 34 over ten frames is 0.6 a frame on average.
        Assert.Contains("tilt 34.0", Example.Do("wait 10"));
        float height = player.position.y;
        // Within 300 more frames the tilt reaches -90 and the player is lower, and 50 frames later
        // the tilt is still -90.
        Assert.Contains("tilt -90.0", Example.Do("wait 300"));
        Assert.True(player.position.y < height);
        Assert.Contains("tilt -90.0", Example.Do("wait 50"));
    }

    [Fact]
    public void ObstaclesScrollAndEachIsReplacedOnceItLeavesTheScreen()
    {
        // At load the test expects both tagged copies inside PipeContainer, renamed PipeOFF_0 and
        // PipeOFF_1 and inactive.
        Transform container = Find("PipeContainer").transform;
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("PipeOFF_" + i, container.GetChild(i).gameObject.name);
            Assert.False(container.GetChild(i).gameObject.activeInHierarchy);
        }
        Transform engine = Find("PipeEngine").transform;
        // A newly made obstacle must be the engine's second child, numbered one above the first,
        // at x 9 with a whole-number y between -2 and 2.
        void AssertMade(int number)
        {
            Transform pipe = engine.GetChild(1);
            Assert.Equal("Pipe" + number, pipe.gameObject.name);
            Assert.Equal("Pipe" + (number - 1), engine.GetChild(0).gameObject.name);
            Assert.Equal(9f, pipe.position.x, 3);
            Assert.InRange(pipe.position.y, -2, 2);
            Assert.Equal(Math.Round(pipe.position.y), pipe.position.y);
        }
        int newest = 1;
        AssertMade(newest);
        Example.Do("click Tap");
        // 1500 frames are 30 seconds at the fixed 0.02 step. In every one of them the engine must
        // hold exactly two obstacles, and by the end more than ten must have been made.
        for (int frame = 0; frame < 1500; frame++)
        {
            Example.Do("wait 1");
            Assert.Equal(2, engine.childCount);
            if (engine.GetChild(1).gameObject.name != "Pipe" + newest)
            {
                AssertMade(++newest);
            }
        }
        Assert.True(newest > 10);
    }

    [Fact]
    public void EachGapEntryScoresOnePoint()
    {
        Example.Do("click Tap");
        Example.Do("pass Pipe0");
        // Passing two different gaps gives a score of 2.
        Assert.Contains("score 2 |", Example.Do("pass Pipe1"));
    }

    [Fact]
    public void TouchingAnObstacleEndsTheRoundAndShowsScoreAndBest()
    {
        Player player = Find("Player").GetComponent<Player>();
        Example.Do("click Tap");
        Example.Do("pass Pipe1");
        // A hit hides the player, start text, score and obstacles, moves the panel down to y 0 and
        // fills in the round's score and best.
        Assert.Contains("player hidden | start hidden | score hidden | obstacles hidden | panel y 0.00 score '1' best '1'",
            Example.Do("hit Pipe1"));
        Assert.False(player.isRotation);
        Assert.False(player.GetComponent<Rigidbody2D>().simulated);
    }

    [Fact]
    public void RestartReloadsTheSceneAndALowerRoundKeepsTheBest()
    {
        Example.Do("click Tap");
        Example.Do("pass Pipe1");
        Example.Do("pass Pipe1");
        Example.Do("hit Pipe1");
        // The click reloads the scene: the panel goes back to y 8 with empty texts, and the new
        // Pipe1 has a whole-number y that may be negative.
        Assert.Matches(@"player y 0\.00 tilt 0\.0 \| start shown \| score 0 \| obstacles Pipe0 \(0\.00, 0\.00\) Pipe1 \(9\.00, -?\d\.00\) \| panel y 8\.00 score '' best ''$",
            Example.Do("click GameOvert"));
        Example.Do("click Tap");
        Example.Do("pass Pipe1");
        // The second round scores only 1, so the best stays 2 from the first round and the stored
        // value does not change.
        Assert.Contains("panel y 0.00 score '1' best '2'", Example.Do("hit Pipe1"));
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// The paddles' colour when no timed effect is on them; Color has no Equals of its own, so
    /// Assert.Equal compares the four floats exactly.
    /// </summary>
    static readonly Color defaultColor = new Color(0.0f, 0.664f, 1f, 1);

    [Fact]
    public void IntroPlayOpensTheMainMenuAndTheLinksOpenTheirAddresses()
    {
        Start();
        // Start cleared the output, so the "open " lines come only from these four clicks, and
        // four distinct lines means each link opened an address of its own.
        foreach (string link in new[] { "Menu_More", "twitter_icon", "youtube_icon", "facebook_icon" })
            Click(link);
        string[] opened = output.ToString().Split('\n').Where(l => l.StartsWith("open ")).ToArray();
        Assert.Equal(4, opened.Distinct().Count());
        Click("Menu_Play");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MainMenuButtons()
    {
        Start();
        Click("Menu_Play");
        // A click away from every button must neither load a level nor open a link.
        Run("click 1000 300");
        Assert.Equal(1, Application.loadedLevel);
        Assert.DoesNotContain("open ", output.ToString());
        Click("Menu_More");
        Assert.Contains("open ", output.ToString());
        Click("Menu_How");
        Assert.Equal(2, Application.loadedLevel);
        Click("Menu_Back");
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 1");
        Click("Menu_Player1");
        Assert.Equal(3, Application.loadedLevel);
        Click("Menu_Back");
        // Lives are lowered before the two-player start, so seeing 10 for both players below shows
        // that starting the match resets them.
        Data.lifeSystem.addLife(-3, true);
        Click("Menu_Player2");
        Assert.Equal("MapMulti1", Host.levels[Application.loadedLevel]);
        Assert.True(Shows("Player One Lives:10") && Shows("Player Two Lives:10"));
        Assert.NotNull(Find<PlayerTwo>());
        // Escape leaves the match for the menu, where Quit must set Host.quit.
        Run("hold Escape 1");
        Run("wait 1");
        Click("Menu_Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void DifficultiesStartTheCpuMatchAtTheirSpeeds()
    {
        string[] buttons = { "Menu_Easy", "Menu_Medium", "Menu_Hard" };
        // Easy, Medium and Hard load levels 5, 6 and 7 and give both the CPU paddle and player one
        // speeds of 20, 30 and 40; Match restarts the program each time, so nothing carries over
        // between them.
        for (int i = 0; i < 3; i++)
        {
            Match(buttons[i]);
            Assert.Equal(5 + i, Application.loadedLevel);
            Assert.Equal(20 + 10 * i, Find<CPUScript>().playerCPU.moveSpeed);
            Assert.Equal(20 + 10 * i, Find<PlayerOne>().moveSpeed);
            Assert.Null(Find<PlayerTwo>());
            Assert.True(Shows("Your Lives:10") && Shows("CPU Lives:10"));
        }
    }

    [Fact]
    public void PaddlesFollowKeysTouchesAndTheBall()
    {
        Match("Menu_Player2");
        Transform one = Find<PlayerOne>().transform, two = Find<PlayerTwo>().transform;
        // W and S move player one and the arrow keys move player two; the expected ys are tied to
        // these frame counts, so 10 frames of W leave player one at 2 and 5 frames of S bring it
        // down by 1.
        Run("hold W 10");
        Assert.Equal(2, one.position.y, 3);
        Run("hold S 5");
        Assert.Equal(1, one.position.y, 3);
        Run("hold UpArrow 10");
        Run("hold DownArrow 20");
        Assert.Equal(-2, two.position.y, 3);
        // A touch line gives a screen x, a y and a frame count. x 100 lies on player one's half
        // and 1200 on player two's, y 700 draws a paddle up and y 100 draws it down, and the
        // paddle on the other half must not move.
        Run("touch 100 700 5");
        Assert.Equal(2, one.position.y, 3);
        Assert.Equal(-2, two.position.y, 3);
        Run("touch 1200 100 5");
        Assert.Equal(-3, two.position.y, 3);
        Assert.Equal(2, one.position.y, 3);
        // Both players at once: each paddle follows the finger on its own half.
        Run("touch 1200 700 100 100 5");
        Assert.Equal(1, one.position.y, 3);
        Run("touch 100 700 1200 100 5");
        Assert.Equal(-3, two.position.y, 3);

        // In a CPU match the ball is held far above centre and then far below it, and the CPU
        // paddle must follow it past 2 and then past -2 within the frames waited.
        Match("Menu_Easy");
        Transform cpu = Find<CPUScript>().transform, ball = Find<BallMovement>().transform;
        ball.position = new Vector3(10, 6, 10);
        Run("wait 10");
        Assert.True(cpu.position.y > 2);
        ball.position = new Vector3(10, -6, 10);
        Run("wait 30");
        Assert.True(cpu.position.y < -2);
    }

    [Fact]
    public void BallMissesWallsAndPaddles()
    {
        Match("Menu_Player2");
        BallMovement ball = Find<BallMovement>();
        // Miss(true) puts the ball past player one's edge: player one loses a life, player two
        // scores 10, and the ball is served again from near x 0.
        Miss(true);
        Assert.Equal(9, Data.lifeSystem.getLivesPlayerOne());
        Assert.Equal(10, Data.scoreSystem.getScorePlayerTwo());
        Assert.True(Math.Abs(ball.transform.position.x) < 1);
        Miss(false);
        Assert.Equal(9, Data.lifeSystem.getLivesPlayerTwo());
        Assert.Equal(10, Data.scoreSystem.getScorePlayerOne());

        // A wall turns y: its sign after is the other of its sign before.
        float before = 0;
        // Serves are repeated, up to 50 times, until one moves the ball vertically, because a zero
        // y step has no sign to compare after the wall.
        for (int i = 0; i < 50 && before == 0; i++)
        {
            Miss(true);
            before = Step(ball.transform).y;
        }
        ball.transform.position = new Vector3(0, 9.5f, 10);
        Run("wait 1");
        Assert.Equal(-Math.Sign(before), Math.Sign(Step(ball.transform).y));

        Miss(true);
        // Placed at player one's edge and at its height, the ball must bounce back to the right;
        // one paddle hit leaves a speed of 7.5 and shows a combo of 1.
        ball.transform.position = new Vector3(-12.5f, Find<PlayerOne>().transform.position.y, 10);
        Run("wait 1");
        Assert.True(Step(ball.transform).x > 0);
        Assert.Equal(7.5f, ball._movementSpeed);
        Assert.True(Shows("Combo:1"));
    }

    /// <summary>
    /// The ball's movement over exactly one frame, as a difference of positions; this helper runs
    /// that frame itself.
    /// </summary>
    static Vector3 Step(Transform t)
    {
        Vector3 from = t.position;
        Run("wait 1");
        return t.position - from;
    }

    [Fact]
    public void PowerUpsComeAndActOnThePaddleThatTakesThem()
    {
        Match("Menu_Player2");
        // Counting from Match's last frame, no power-up exists after 195 frames, and one has
        // spawned 10 frames later.
        Run("wait 195");
        Assert.Null(Find<Upgrade>());
        Run("wait 10");
        Upgrade spawned = Find<Upgrade>();
        Assert.NotNull(spawned);
        // With the spawner gone no other power-up can appear, and z 100 keeps this one out of
        // every paddle's reach.
        NoSpawns();
        spawned.transform.position = new Vector3(0, 0, 100);
        Run("wait 475");
        // Assert.True on the Upgrade itself asks whether it still exists, so it must outlast 475
        // frames and be gone within 30 more.
        Assert.True(spawned);
        Run("wait 30");
        Assert.False(spawned);

        Transform one = GameObject("Player_1(Clone)").transform;
        // Four growths and then three shrinks must leave the scale's y at 2.5 and then 1.5, so
        // these values are tied to how much each take changes the size.
        for (int i = 0; i < 4; i++)
            Take("Upgrade_BiggerPaddle", "Player_1(Clone)");
        Assert.Equal(2.5f, one.localScale.y);
        for (int i = 0; i < 3; i++)
            Take("Upgrade_SmallerPaddle", "Player_1(Clone)");
        Assert.Equal(1.5f, one.localScale.y);

        // From the middle, the ball cannot miss while the life is taken.
        Find<BallMovement>().transform.position = new Vector3(0, 0, 10);
        // AudioListener.heard counts the sounds played, and taking the extra life must add exactly
        // one.
        int lives = Data.lifeSystem.getLivesPlayerTwo(), heard = AudioListener.heard;
        Take("Upgrade_ExtraLife", "Player_2(Clone)");
        Assert.Equal(lives + 1, Data.lifeSystem.getLivesPlayerTwo());
        Assert.Equal(heard + 1, AudioListener.heard);
        // After each take and one frame there must be exactly two balls, so the second take must
        // not leave a third.
        for (int i = 0; i < 2; i++)
        {
            Take("Upgrade_ExtraBullet", "Player_1(Clone)");
            Run("wait 1");
            Assert.Equal(2, UnityEngine.Object.FindObjectsOfType(typeof(BallMovement)).Length);
        }
        Take("Upgrade_ReverseControls", "Player_1(Clone)");
        // Reverse controls taken by player one sets player one's flag, while slow enemy taken by
        // player two slows player one.
        Assert.True(Data.reverseKeysPlayerOne && !Data.reverseKeysPlayerTwo);
        Take("Upgrade_SlowEnemy", "Player_2(Clone)");
        Assert.True(Data.slowPlayerOne && !Data.slowPlayerTwo);
        Take("Upgrade_SlowTime", "Player_2(Clone)");
        Run("wait 1");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void TimedEffectsEndWithSpeedAndColourBack()
    {
        Match("Menu_Player2");
        NoSpawns();
        Take("Upgrade_ReverseControls", "Player_1(Clone)");
        Take("Upgrade_SlowEnemy", "Player_1(Clone)");
        PlayerOne one = Find<PlayerOne>();
        PlayerTwo two = Find<PlayerTwo>();
        // Reversed, five frames of W move player one down to -1 and turn it green, while the
        // slowed player two has a speed of 5 and is red.
        Run("hold W 5");
        Assert.Equal(-1, one.transform.position.y, 3);
        Assert.Equal(Color.green, one.renderer.material.color);
        Assert.Equal(5, two.moveSpeed);
        Assert.Equal(Color.red, two.renderer.material.color);
        // After 250 frames both effects have ended: five frames of W now move player one up from
        // -1 to 0, the speed is 10 again and both colours are back to defaultColor.
        Run("wait 250");
        Run("hold W 5");
        Assert.Equal(0, one.transform.position.y, 3);
        Assert.Equal(defaultColor, one.renderer.material.color);
        Assert.Equal(10, two.moveSpeed);
        Assert.Equal(defaultColor, two.renderer.material.color);

        Take("Upgrade_SlowTime", "Player_1(Clone)");
        // SlowTime must end between 145 and 155 waited frames after it is taken.
        Run("wait 145");
        Assert.Equal(0.5f, Time.timeScale);
        Run("wait 10");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OverlayPausesResumesReplaysAndRestartsAWonMatch()
    {
        Match("Menu_Player2");
        // Pausing sets Time.timeScale to 0, which must hold the ball still for five frames, and it
        // shows the three overlay buttons.
        Click("Pause_btn");
        Assert.Equal(0, Time.timeScale);
        Vector3 still = Find<BallMovement>().transform.position;
        Run("wait 5");
        Assert.Equal(still, Find<BallMovement>().transform.position);
        Assert.True(Shows("Resume_btn") && Shows("Replay_btn") && Shows("Main_btn"));
        Click("Resume_btn");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Find<GUIDisplay>().Black_screen.color.a);
        Miss(true);
        Click("Pause_btn");
        // Replay restarts the match: the life lost to the miss is back, and the log shows level 4
        // loaded twice, once by Match and once by Replay.
        Click("Replay_btn");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(10, Data.lifeSystem.getLivesPlayerOne());
        Assert.Equal(2, output.ToString().Split("level 4 MapMulti1").Length - 1);
        Click("Pause_btn");
        Click("Main_btn");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Click("Menu_Player2");
        Click("Pause_btn");
        // Escape on the paused overlay must also set Time.timeScale back to 1.
        Run("hold Escape 1");
        Assert.Equal(1, Time.timeScale);

        Match("Menu_Player2");
        // After ten misses player two wins, and between 245 and 255 frames later the match reloads
        // by itself: lives are reset, and the log, which this Match cleared, holds two loads of
        // level 4.
        for (int i = 0; i < 10; i++)
            Miss(true);
        Assert.True(Shows("Player Two Wins!"));
        Run("wait 245");
        Assert.Equal(4, Application.loadedLevel);
        Run("wait 10");
        Assert.Equal(10, Data.lifeSystem.getLivesPlayerOne());
        Assert.Equal(2, output.ToString().Split("level 4 MapMulti1").Length - 1);
        Click("Pause_btn");
        Run("hold Menu 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NoScoreOrLifeChangesOnceASideIsOut()
    {
        Match("Menu_Player2");
        for (int i = 0; i < 10; i++)
            Miss(false);
        Assert.True(Shows("Player One Wins!"));
        // Once player one has won, misses on either side change no lives or scores, and the ball
        // is not served again, so it stays past x -14.
        Miss(false);
        Miss(true);
        Assert.Equal(0, Data.lifeSystem.getLivesPlayerTwo());
        Assert.Equal(10, Data.lifeSystem.getLivesPlayerOne());
        Assert.Equal(100, Data.scoreSystem.getScorePlayerOne());
        Assert.Equal(0, Data.scoreSystem.getScorePlayerTwo());
        Assert.True(Find<BallMovement>().transform.position.x < -14);
        // Going back to the menu with Escape restores player two's lives to 10.
        Run("hold Escape 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(10, Data.lifeSystem.getLivesPlayerTwo());
    }

    [Fact]
    public void SoundMutesWithMAndTheMuteButtonIsKeptAcrossStarts()
    {
        Match("Menu_Player2");
        Transform ball = Find<BallMovement>().transform;
        // M toggles AudioListener.pause; a wall hit at y 9.5 must add no heard sound while muted
        // and add one after unmuting.
        Run("hold M 1");
        Assert.True(AudioListener.pause);
        int heard = AudioListener.heard;
        ball.position = new Vector3(0, 9.5f, 10);
        Run("wait 1");
        Assert.Equal(heard, AudioListener.heard);
        Run("hold M 1");
        Assert.False(AudioListener.pause);
        ball.position = new Vector3(0, 9.5f, 10);
        Run("wait 1");
        Assert.Equal(heard + 1, AudioListener.heard);

        Start();
        Click("Menu_Play");
        Click("Mute_btn");
        Assert.True(AudioListener.pause);
        Run("wait 1");
        Assert.True(Shows("Mute_2_btn"));
        Run("quit");
        // Start(true) keeps the prefs file: audio is not paused at the intro, and reaching the
        // menu applies the saved mute again.
        Start(true);
        Assert.False(AudioListener.pause);
        Click("Menu_Play");
        Assert.True(AudioListener.pause && Shows("Mute_2_btn"));
        Click("Mute_2_btn");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void EachLevelCallsTheAdStandIn()
    {
        Start();
        Click("Menu_Play");
        Click("Menu_How");
        Click("Menu_Back");
        Click("Menu_Player2");
        Run("hold Escape 1");
        Run("wait 1");
        Click("Menu_Player1");
        Click("Menu_Easy");
        // Splitting on "level " gives one entry per load, in order: 0 intro, 1 menu, 2 how-to, 3
        // menu, 4 two-player match, 5 menu, 6 difficulty screen and 7 easy match; the menu entries
        // are not checked.
        string[] levels = output.ToString().Split("level ").Skip(1).ToArray();
        string ads = "appnext: init\nappnext: addMoreGamesRight\n";
        // Each Substring drops the load's own line, so the rest must be exactly that level's ad
        // calls: init and addMoreGamesRight each time, then show calls, or hide and cancel in the
        // CPU match.
        Assert.Equal(ads + "appnext: showMoreGames\n", levels[0].Substring("0 Into\n".Length));
        Assert.Equal(ads + "appnext: showMoreGames\nappnext: showPopup\n", levels[2].Substring("2 Howtoplay\n".Length));
        Assert.Equal(ads + "appnext: showMoreGames\n", levels[4].Substring("4 MapMulti1\n".Length));
        Assert.Equal(ads + "appnext: showMoreGames\nappnext: showPopup\n", levels[6].Substring("3 Difficualt\n".Length));
        Assert.Equal(ads + "appnext: hideMoreGames\nappnext: cancelPopup\n", levels[7].Substring("5 MapSingle1\n".Length));
    }

    [Fact]
    public void AHitShakesTheCameraAndItComesBack()
    {
        Match("Menu_Player2");
        Transform camera = Find<ShakeCamera>().transform;
        // A wall hit at y 9.5 moves the camera off (0, 0, -10) within three frames, and it must be
        // back there exactly 30 frames later.
        Find<BallMovement>().transform.position = new Vector3(0, 9.5f, 10);
        Run("wait 3");
        Assert.NotEqual(new Vector3(0, 0, -10), camera.position);
        Run("wait 30");
        Assert.Equal(new Vector3(0, 0, -10), camera.position);
    }

    [Fact]
    public void GoingToTheBackgroundFreezesTimeAndComingBackRunsIt()
    {
        Match("Menu_Player2");
        // Losing focus stops time and regaining it restarts it; pause and resume are checked the
        // same way after Escape has left the match.
        Run("focus false");
        Assert.Equal(0, Time.timeScale);
        Run("focus true");
        Assert.Equal(1, Time.timeScale);
        Run("hold Escape 1");
        Run("pause true");
        Assert.Equal(0, Time.timeScale);
        Run("pause false");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheIntroPlaysAMatchOfItsOwn()
    {
        Start();
        // The intro's own ball moves by itself. Put past player one's edge, it costs player one a
        // life and gives player two 10 points in DataManager, as a match would, and it is then
        // served again near x 0.
        Transform ball = Find<Into_BallMovement>().transform;
        Vector3 from = ball.position;
        Run("wait 5");
        Assert.NotEqual(from, ball.position);
        ball.position = new Vector3(-14.5f, 6, 10);
        Run("wait 1");
        Assert.Equal(9, Data.lifeSystem.getLivesPlayerOne());
        Assert.Equal(10, Data.scoreSystem.getScorePlayerTwo());
        Assert.True(Math.Abs(ball.position.x) < 1);
    }
}

// The host's part that Unity's scene files play: each level's objects, in the build order that
// the scripts load them by, with their public fields set as a scene would set them. Prefabs,
// textures and clips are blank placeholders with the names and sizes that the scripts use.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The index is the level number that Build receives: 0 to 3 are the menus, and every number
    /// from 4 on is built by the match branch.
    /// </summary>
    public static readonly string[] Names = { "Into", "MainMenu", "Howtoplay", "Difficualt", "MapMulti1", "MapSingle1", "MapSingle2", "MapSingle3" };

    static readonly string[] upgrades = { "BiggerPaddle", "ExtraBullet", "ExtraLife", "ReverseControls", "SlowEnemy", "SlowTime", "SmallerPaddle" };

    /// <summary>
    /// Any level outside 0 to 3, even one past the last name, builds a match, so a new menu level
    /// needs its own branch here.
    /// </summary>
    public static void Build(int level)
    {
        // This is made in every level, and each script below with a starsPrefab field gets this
        // same object.
        ParticleSystem stars = Host.Prefab("Stars").AddComponent<ParticleSystem>();
        if (level == 0)
        {
            Into_Menu menu = Add<Into_Menu>("Into_Menu");
            menu.Menu_Play = Wide("Menu_Play");
            menu.Menu_More = Icon("Menu_More");
            // This is sized from Screen when the level is built, so a later change of screen size
            // leaves it as it is.
            menu.Tanitim_BG = Texture("Tanitim_BG", Screen.width, Screen.height);
            menu.facebook_icon = Icon("facebook_icon");
            menu.twitter_icon = Icon("twitter_icon");
            menu.youtube_icon = Icon("youtube_icon");
            menu.mySkin = new GUISkin();
            menu.starsPrefab = stars;
            Into_GameManager manager = Add<Into_GameManager>("Into_GameManager");
            manager.PlayerOne = Paddle("Player_1", true, false);
            manager.PlayerTwo = Paddle("Player_2", false, false);
            manager.PlayerCPU = Paddle("Player_CPU", false, true);
            manager.Ball = Ball(true);
            manager.SpiralSpawner = Host.Prefab("SpiralSpawner").transform;
            manager.starsPrefab = stars;
            Camera();
        }
        else if (level == 1)
        {
            MainMenu menu = Add<MainMenu>("MainMenu");
            menu.Menu_How = Icon("Menu_How");
            menu.Menu_More = Icon("Menu_More");
            menu.Menu_Quit = Icon("Menu_Quit");
            menu.Menu_Logo = Logo();
            menu.Menu_Player1 = Wide("Menu_Player1");
            menu.Menu_Player2 = Wide("Menu_Player2");
            menu.mySkin = new GUISkin();
            menu.starsPrefab = stars;
            MuteButton mute = Add<MuteButton>("MuteButton");
            mute.Mute_btn = Icon("Mute_btn");
            mute.Mute_2_btn = Icon("Mute_2_btn");
        }
        else if (level == 2)
        {
            MainHow how = Add<MainHow>("MainHow");
            how.Menu_Back = Icon("Menu_Back");
            how.mySkin = new GUISkin();
            how.starsPrefab = stars;
        }
        else if (level == 3)
        {
            MainDiff diff = Add<MainDiff>("MainDiff");
            diff.Menu_Back = Icon("Menu_Back");
            diff.Menu_Easy = Wide("Menu_Easy");
            diff.Menu_Medium = Wide("Menu_Medium");
            diff.Menu_Hard = Wide("Menu_Hard");
            diff.Menu_Logo = Logo();
            diff.mySkin = new GUISkin();
            diff.starsPrefab = stars;
        }
        else
        {
            GameManager manager = Add<GameManager>("GameManager");
            manager.PlayerOne = Paddle("Player_1", true, false);
            manager.PlayerTwo = Paddle("Player_2", false, false);
            manager.PlayerCPU = Paddle("Player_CPU", false, true);
            manager.Ball = Ball(false);
            manager.SpiralSpawner = Host.Prefab("SpiralSpawner").transform;
            manager.starsPrefab = stars;
            GUIDisplay display = Add<GUIDisplay>("GUIDisplay");
            display.mySkin = new GUISkin();
            display.Pause_btn = Icon("Pause_btn");
            display.Resume_btn = Wide("Resume_btn");
            display.Replay_btn = Wide("Replay_btn");
            display.Main_btn = Wide("Main_btn");
            display.Black_screen = Add<GUITexture>("Black_screen");
            // It starts fully transparent, and the tests expect alpha 0 again after a resume.
            display.Black_screen.color = new Color(0, 0, 0, 0);
            UpgradeSpawner spawner = Add<UpgradeSpawner>("UpgradeSpawner");
            // Slots are filled by index, so upgradeArray must already exist with a slot for each
            // name, and the order of upgrades is the order of its slots.
            for (int i = 0; i < upgrades.Length; i++)
            {
                GameObject upgrade = Host.Prefab("Upgrade_" + upgrades[i]);
                Upgrade script = upgrade.AddComponent<Upgrade>();
                // Every power-up points at the match's first ball, so the ball has to be built
                // before this loop.
                script.Ball = manager.Ball;
                script.pickUp = Clip("PickUp");
                Body(upgrade, new Vector3(1, 1, 1), true);
                spawner.upgradeArray[i] = upgrade.transform;
            }
            Camera();
        }
        // This comes after the branch so that every level, the intro too, gets music and the ad
        // script.
        BackgroundMusic music = Add<BackgroundMusic>("BackgroundMusic");
        music.gameObject.AddComponent<AudioSource>();
        music._bgMusic = Clip("BackgroundMusic");
        Add<appnext_reklam>("appnext_reklam");
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Camera()
    {
        // The shake test expects the camera to settle back at exactly (0, 0, -10).
        Add<ShakeCamera>("Main Camera").transform.position = new Vector3(0, 0, -10);
    }

    static Transform Paddle(string name, bool playerOne, bool cpu)
    {
        GameObject paddle = Host.Prefab(name);
        // playerOne is tested first, so it wins over cpu when both are set.
        if (playerOne)
            paddle.AddComponent<PlayerOne>();
        else if (!cpu)
            paddle.AddComponent<PlayerTwo>();
        else
        {
            paddle.AddComponent<CPUScript>();
            paddle.AddComponent<Player>();
        }
        Body(paddle, new Vector3(0.5f, 3, 5), false);
        // The tests' defaultColor is this colour, and timed effects must give it back, so change
        // both together.
        paddle.renderer.material.color = new Color(0.0f, 0.664f, 1f, 1);
        return paddle.transform;
    }

    static Transform Ball(bool intro)
    {
        GameObject ball = Host.Prefab("Ball");
        Transform hit = Host.Prefab("HitEffect").transform;
        if (intro)
        {
            Into_BallMovement movement = ball.AddComponent<Into_BallMovement>();
            movement.hitPrefab = hit;
            movement._hitWall = Clip("HitWall");
        }
        else
        {
            BallMovement movement = ball.AddComponent<BallMovement>();
            movement.hitPrefab = hit;
            movement._hitWall = Clip("HitWall");
        }
        ball.AddComponent<TrailRenderer>().time = 1.5f;
        Body(ball, new Vector3(0.7f, 0.7f, 0.7f), true);
        return ball.transform;
    }

    // What a power-up, paddle and ball have besides their scripts; a ball and a power-up play
    // sounds and animations too.
    static void Body(GameObject o, Vector3 size, bool sounds)
    {
        // Paddles pass false and get neither an AudioSource nor an Animation.
        if (sounds)
        {
            o.AddComponent<AudioSource>();
            o.AddComponent<Animation>();
        }
        o.AddComponent<Renderer>();
        o.AddComponent<BoxCollider>().size = size;
    }

    static Texture Texture(string name, int width, int height)
    {
        return new Texture { name = name, width = width, height = height };
    }

    static Texture Icon(string name) { return Texture(name, 64, 64); }
    static Texture Wide(string name) { return Texture(name, 256, 80); }
    static Texture Logo() { return Texture("Menu_Logo", 512, 160); }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}

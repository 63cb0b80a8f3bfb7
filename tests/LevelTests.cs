using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level 1: health, death, pickups, the level end and the movers.
/// </summary>
public class LevelTests : GameTest
{
    [Fact]
    public void HurtPlayerLowersHealsAndStartsTheRespawnOnce()
    {
        // Prefs are seeded before Play because HealthManager.Start reads the current health on the
        // first frame.
        PlayerPrefs.SetInt("PlayerCurrentHealth", 3);
        PlayerPrefs.SetInt("PlayerMaxHealth", 5);
        Play("Level 1");
        HealthManager.HurtPlayer(1);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        // Negative damage heals: 2 - (-2) = 4.
        HealthManager.HurtPlayer(-2);
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        var deathSound = Get<AudioSource>("PlayerDeathSound");
        // 4 - 4 = 0 takes the player from alive to dead, which starts the respawn and its death
        // sound.
        HealthManager.HurtPlayer(4);
        Assert.True(deathSound.isPlaying);
        deathSound.Stop();
        // Health is already 0, so wasAlive is false and the respawn does not start again.
        HealthManager.HurtPlayer(1);
        Assert.False(deathSound.isPlaying);
        Get<HealthManager>("HealthManager").FullHealth();
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerCurrentHealth"));
    }

    [Fact]
    public void HudShowsTheSavedValues()
    {
        PlayerPrefs.SetInt("CurrentPlayerCoins", 7);
        PlayerPrefs.SetInt("PlayerCurrentLives", 2);
        // The test expects a negative saved score to show as "0".
        PlayerPrefs.SetInt("CurrentPlayerScore", -5);
        Play("Level 1");
        Assert.Equal("X  7", Get<Text>("Coins").text);
        Assert.Equal("X 2", Get<Text>("Lives").text);
        Assert.Equal("0", Get<Text>("Score").text);
        GetPlayerLives.Lives = 6;
        // One frame lets the HUD's Update pick up the changed static Lives.
        Engine.Frame();
        Assert.Equal("X 6", Get<Text>("Lives").text);
    }

    [Theory]
    [InlineData("KillZone")]
    [InlineData("Spikes")]
    public void DeathPlaysItsEffectsThenOpensTheContinueScene(string zone)
    {
        // Health 1 lets a single point of spike damage reach zero.
        PlayerPrefs.SetInt("PlayerCurrentHealth", 1);
        PlayerPrefs.SetInt("PlayerMaxHealth", 5);
        PlayerPrefs.SetInt("CurrentPlayerScore", 120);
        Play("Level 1");
        Engine.Touch(Find(zone), Find("Player"));
        var player = Get<PlayerController>("Player");
        Assert.True(Get<AudioSource>("PlayerDeathSound").isPlaying);
        Assert.False(Get<AudioSource>("LevelMusic").isPlaying);
        Assert.False(Get<CameraController2>("Main Camera").IsFollowing);
        Assert.False(player.enabled || player.canfire || player.GetComponent<Renderer>().enabled);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(-0.6f, Find("DeathParticle(Clone)").transform.position.x, 3);
        // 120 minus the level's pointPenaltyOnDeath of 50 gives 70.
        Assert.Equal(70, PlayerPrefs.GetInt("CurrentPlayerScore"));
        // After the one-second respawnDelay, health is back at the saved maximum of 5.
        Engine.Run(1);
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Assert.Equal("Level 1", PlayerPrefs.GetString("levelToOpen"));
        Engine.Run(0.5f);
        Assert.Equal("Touch To Countinue", Engine.SceneName);
    }

    [Fact]
    public void OnlyThePlayerIsHurtAndBySnailOnlyWhileGrounded()
    {
        PlayerPrefs.SetInt("PlayerCurrentHealth", 5);
        Play("Level 1");
        // The snail is passed as the one touching, to check that the hazards react only to the
        // player.
        Engine.Touch(Find("KillZone"), Find("snail 3 2"));
        Assert.False(Get<AudioSource>("PlayerDeathSound").isPlaying);
        Engine.Touch(Find("Spikes"), Find("snail 3 2"));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Engine.Touch(Find("Spikes"), Find("Player"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Get<PlayerController>("Player").grounded = false;
        Engine.Touch(Find("snail 3 2"), Find("Player"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Get<PlayerController>("Player").grounded = true;
        Engine.Touch(Find("snail 3 2"), Find("Player"));
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerCurrentHealth"));
    }

    [Fact]
    public void PickupsRaiseHealthAndLivesOnlyForThePlayer()
    {
        PlayerPrefs.SetInt("PlayerCurrentHealth", 3);
        PlayerPrefs.SetInt("PlayerCurrentLives", 2);
        Play("Level 1");
        Engine.Touch(Find("HealthPickup"), Find("snail 3 2"));
        Engine.Touch(Find("LifePickup"), Find("snail 3 2"));
        Assert.NotNull(Find("HealthPickup"));
        Assert.NotNull(Find("LifePickup"));
        Engine.Touch(Find("HealthPickup"), Find("Player"));
        Engine.Touch(Find("LifePickup"), Find("Player"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerCurrentLives"));
        Assert.Null(Find("HealthPickup"));
        Assert.Null(Find("LifePickup"));
    }

    [Fact]
    public void JumperSetsTheUpwardSpeedAndPlaysItsSound()
    {
        Play("Level 1");
        var body = Get<Rigidbody2D>("Player");
        body.velocity = new Vector2(2, -3);
        Engine.Touch(Find("JumperTie"), Find("Player"));
        // The sideways speed of 2 is kept and the upward speed is set to 5.
        Assert.Equal(new Vector2(2, 5), body.velocity);
        Assert.True(Get<AudioSource>("JumpSoundEffect").isPlaying);
    }

    [Fact]
    public void DeadBodyFacesThePlayersWayAndJumpsAfterASecond()
    {
        // Load without a frame, so the player's flipped scale is in place before DeadBody's Start
        // reads it.
        Engine.Load("Level 1");
        Find("Player").transform.localScale = new Vector3(-1, 1, 1);
        Engine.Frame();
        var body = Find("DeadBody");
        Assert.Equal(-1, body.transform.localScale.x);
        // 0.9 s is 45 frames, and the body is still held; after 1.1 s in total it has been
        // released.
        Engine.Run(0.9f);
        Assert.True(body.GetComponent<Rigidbody2D>().isKinematic);
        Engine.Run(0.2f);
        Assert.False(body.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(3, body.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void ExitWalksThePlayerOutAndLoadsTheNextLevel()
    {
        Play("Level 1");
        Engine.Touch(Find("Exit"), Find("Player"));
        Engine.Frame();
        var player = Get<PlayerController>("Player");
        Assert.Equal(4, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.levelfinish);
        Assert.False(player.IsControlled);
        Assert.False(Get<CameraController2>("Main Camera").IsFollowing);
        Assert.False(Get<AudioSource>("LevelMusic").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal("Level 2", PlayerPrefs.GetString("levelToOpen"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNum"));
        var endSound = Get<AudioSource>("EndLevelSound");
        Assert.True(endSound.isPlaying);
        endSound.Stop();
        // 5.4 s is 270 frames and the next level has not loaded yet; 0.2 s later it has, so the
        // load falls between those two times.
        Engine.Run(5.4f);
        Assert.False(endSound.isPlaying);
        Assert.Equal("Level 1", Engine.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("Level 2", Engine.SceneName);
    }

    [Fact]
    public void RespawnPlayerCo2HidesThePlayerForFiveSeconds()
    {
        Play("Level 1");
        var levelManager = Get<LevelManager>("LevelManager");
        var player = Find("Player");
        // The first step runs at once when the coroutine starts, so the layer has already changed
        // before any frame.
        levelManager.StartCoroutine(levelManager.RespawnPlayerCo2());
        Assert.Equal(15, player.layer);
        Assert.False(player.GetComponent<Animator>().enabled);
        Engine.Run(4.9f);
        Assert.Equal(15, player.layer);
        Engine.Run(0.2f);
        Assert.Equal(9, player.layer);
        Assert.True(player.GetComponent<Animator>().enabled);
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.NotNull(Find("RespawnParticle(Clone)"));
    }

    [Fact]
    public void PlatformVisitsItsPointsInTurnAndWraps()
    {
        // No frame has run yet, so pointSelection still holds its starting value when it is
        // recorded.
        Engine.Load("Level 1");
        var platform = Get<MovingPlatform>("MovingPlatform");
        var visited = new List<int> { platform.pointSelection };
        // 400 frames are 8 s of game time, long enough to see the platform wrap back to its first
        // point.
        for (var i = 0; i < 400; i++)
        {
            Engine.Frame();
            if (platform.pointSelection != visited.Last())
                visited.Add(platform.pointSelection);
        }
        Assert.Equal(new[] { 0, 1, 2, 0 }, visited.Take(4));
    }

    [Fact]
    public void SnailFollowsItsPathThereAndBack()
    {
        Play("Level 1");
        var snail = Find("snail 3 2").transform;
        Engine.Run(1.5f);
        Assert.Equal(7.5f, snail.position.x, 2);
        Assert.Equal(-1, snail.localScale.x);
        // Four seconds later the snail has turned back from x 9, which flips its scale back to 1.
        Engine.Run(4);
        Assert.True(snail.position.x < 7);
        Assert.Equal(1, snail.localScale.x);
    }

    [Fact]
    public void FollowPathLerpsAndLogsAMissingPath()
    {
        Engine.Load("Level 1");
        Get<FollowPath>("snail 3 2").Type = FollowPath.FollowType.Lerp;
        // This FollowPath has no Path, so it logs an error that names its object through the
        // context argument.
        new GameObject("Lost").AddComponent<FollowPath>();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(6.06f, Find("snail 3 2").transform.position.x, 3);
        Assert.Contains("Error: Path Cannot be null (Lost)", log.ToString());
    }

    [Fact]
    public void CloudKeepsItsVerticalSpeedAndPathDrawsItsGizmos()
    {
        Play("Level 1");
        Get<Rigidbody2D>("Cloud").velocity = new Vector2(0, -1);
        Engine.Frame();
        Assert.Equal(new Vector2(0.5f, -1), Get<Rigidbody2D>("Cloud").velocity);
        Engine.DrawGizmos();
        // The gizmo line runs between the snail path points that Program.Level places at x 6 and x
        // 9.
        Assert.Contains("Gizmo line (6, 0, 0) to (9, 0, 0)", log.ToString());
    }
}

/*
 * Exercises the offline match scene end to end through the GameTest helpers: each test loads the
 * match, usually through LoadQuietMatch, which also returns its bots, then drives it with frames,
 * waits, taps and stick commands and asserts on components, PlayerPrefs and the logged Output.
 * Scores, kills, weapon scale and camera size are checked against fixed numbers, so the asserts
 * double as the game's rules. Deaths come from Hit or DieOnce, and AssertAwayFrom checks each
 * respawn against the point of death. Prefs are set before Load so that the scene starts from
 * them, as MatchSetUp's skin and name show.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BeautifulTransitions.Scripts.Transitions.Components.GameObject;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    static GameObject Me => Find("player");
    static Player MyPlayer => Get<Player>("player");
    static Vector3 At(GameObject o) => o.transform.position;
    static bool Any(string name) => Engine.SceneObjects().Any(o => o.name == name);
    /// <summary>
    /// The first child of an owner is taken as its weapon, whose collider BotDeathAndRespawn
    /// expects to switch off and on.
    /// </summary>
    static GameObject Weapon(GameObject owner) => owner.transform.GetChild(0).gameObject;

    /// <summary>
    /// Both axes must be at least 8 from the death point, not just the straight-line distance, and
    /// the spot must lie inside the square of half-width half: with death (0, 0) and half 20, (9,
    /// -12) passes while (9, 3) and (25, 10) fail.
    /// </summary>
    static void AssertAwayFrom(Vector3 death, Vector3 now, float half)
    {
        Assert.True(Math.Abs(now.x - death.x) >= 8 && Math.Abs(now.y - death.y) >= 8, $"{now} too near {death}");
        Assert.True(Math.Abs(now.x) <= half && Math.Abs(now.y) <= half);
    }

    /// <summary>Once the player is no longer invincible, a bot's weapon hits it at the centre.</summary>
    static Vector3 DieOnce()
    {
        // Waits 2.1 s, past the spawn protection that PlayerDeath sees right after loading as a
        // disabled collider and 0.5 alpha.
        Commands.Wait(2.1f);
        Bots()[0].transform.position = new Vector3(0, -0.9f, 0);
        Hit(Weapon(Bots()[0]), Me);
        // The hit must deactivate the player at once; its position at that moment is returned as
        // the death point for AssertAwayFrom.
        Assert.False(Me.activeSelf);
        return At(Me);
    }

    [Fact]
    public void MatchSetUp()
    {
        PlayerPrefs.SetInt("skinPlayer", 6);
        PlayerPrefs.SetString("Username", "Ana");
        Load("PartidaOffline");
        var bots = Bots();
        // 29 bots plus the player make the 30 name labels counted below.
        Assert.Equal(29, bots.Length);
        // Bots still under spawn protection are exempt; every other bot must start more than 4.7
        // from the centre on both axes.
        Assert.All(bots.Where(b => !b.GetComponent<BotDeath>().isInvincible), b => Assert.True(Math.Abs(At(b).x) > 4.7f && Math.Abs(At(b).y) > 4.7f));
        Assert.All(bots, b => Assert.NotEmpty(b.GetComponent<Player>().username));
        Assert.All(bots, b => Assert.InRange(b.GetComponent<Player>().score, 0, 1100));
        Assert.Contains(bots, b => b.GetComponent<Player>().score > 100);
        Assert.All(bots, b => Assert.NotNull(b.GetComponent<SpriteRenderer>().sprite));
        Assert.Equal("skin 6", Get<SpriteRenderer>("player").sprite.name);
        // The stored username appears on exactly one label, placed one unit above the player.
        var label = Engine.SceneObjects().Single(o => o.GetComponent<TextMeshPro>()?.text == "Ana");
        Assert.Equal(At(Me) + new Vector3(0, 1, 0), At(label));
        Assert.Equal(30, Engine.SceneObjects().Count(o => o.name == "Name Label(Clone)"));
        // Destroying a bot takes its label with it once the frame's deferred destroys have run, so
        // the count drops from 30 to 29.
        UnityEngine.Object.Destroy(bots[0]);
        Frame();
        Assert.Equal(29, Engine.SceneObjects().Count(o => o.name == "Name Label(Clone)"));

        LoadQuietMatch();
        // The camera follows the player in x and y; z is left out of the comparison.
        Assert.Equal((At(Me).x, At(Me).y), (At(Find("Main Camera")).x, At(Find("Main Camera")).y));
        // After 100 orbs are destroyed, the match must top the count back up to 400 within one
        // second.
        foreach (var orb in GameObject.FindGameObjectsWithTag("Bola").Take(100)) UnityEngine.Object.Destroy(orb);
        Commands.Wait(1);
        Assert.Equal(400, GameObject.FindGameObjectsWithTag("Bola").Length);
    }

    [Fact]
    public void MoveAndSprint()
    {
        LoadQuietMatch();
        var movement = Get<PlayerMovement>("player");
        Commands.Run("stick 1 0");
        Commands.Wait(1);
        // One second at speed 5 along +x ends near x -95, so the quiet match starts the player
        // five units further left; facing +x reads as 270 degrees of z rotation.
        Near(-95, At(Me).x);
        Near(270, Me.transform.eulerAngles.z, 1);
        Commands.Tap("player", "SprintOn");
        Commands.Wait(1);
        // Sprint raises moveSpeed from 5 to 8 and shows the trail; after one second of it stamina
        // is near 6 and the bar fills to stamina / 10, about 0.6.
        Assert.Equal(8, movement.moveSpeed);
        Assert.True(Get<TrailRenderer>("player").enabled);
        Near(6f, movement.stamina, 0.2f);
        Near(movement.stamina / 10, Get<Image>("Stamina").fillAmount, 0.02f);
        Commands.Tap("player", "SprintOff");
        Assert.Equal(5, movement.moveSpeed);
        Assert.False(Get<TrailRenderer>("player").enabled);
        // With the stick turned to +y, a throw must freeze both position and heading for at least
        // 0.2 s.
        Commands.Run("stick 0 1");
        Commands.Tap("player/Arrow", "PlayAttack");
        var (x, angle) = (At(Me).x, Me.transform.eulerAngles.z);
        Commands.Wait(0.2f);
        Assert.Equal((x, angle), (At(Me).x, Me.transform.eulerAngles.z));
    }

    [Fact]
    public void StaminaDrainsAndRefills()
    {
        LoadQuietMatch();
        var movement = Get<PlayerMovement>("player");
        Commands.Tap("player", "SprintOn");
        // Three seconds of sprint empty the stamina, which drops moveSpeed back to 5 even though
        // SprintOff has not been tapped yet.
        Commands.Wait(3);
        Assert.Equal(5, movement.moveSpeed);
        Assert.InRange(movement.stamina, -0.2f, 0.2f);
        Commands.Tap("player", "SprintOff");
        // From empty, three seconds of rest refill the stamina to about 4.
        Commands.Wait(3);
        Near(4, movement.stamina, 0.2f);
    }

    [Fact]
    public void ThrowTurnsBackAndReturns()
    {
        LoadQuietMatch();
        var attack = Get<Attack>("player/Arrow");
        // A throw goes out for about 0.5 s, then returns, and within another second it ends with
        // the weapon back at arrowPos.
        Commands.Tap("player/Arrow", "PlayAttack");
        Assert.True(attack.isAttack);
        Commands.Wait(0.5f);
        Assert.True(attack.isReturn);
        Commands.Wait(1);
        Assert.False(attack.isAttack || attack.isReturn);
        Assert.Equal(At(attack.arrowPos), At(attack.gameObject));
        // Tapping again while a throw is still going out turns it back at once instead of starting
        // a new one.
        Commands.Tap("player/Arrow", "PlayAttack");
        Commands.Tap("player/Arrow", "PlayAttack");
        Assert.True(attack.isReturn && !attack.isAttack);
        Commands.Wait(3);
        // At y 37 the throw must already be returning after 0.3 s, sooner than the 0.5 s seen at
        // the centre.
        Me.transform.position = new Vector3(0, 37, 0);
        Commands.Tap("player/Arrow", "PlayAttack");
        Commands.Wait(0.3f);
        Assert.True(attack.isReturn);
        // Weapon scale follows 0.7 + score / 400, so score 400 gives 1.7.
        MyPlayer.score = 400;
        Frame();
        Near(1.7f, attack.transform.localScale.x, 0.001f);
    }

    [Fact]
    public void WeaponStopsGrowingAt2500()
    {
        LoadQuietMatch();
        // 2499 gives 0.7 + 2499 / 400 = 6.9475; the frame at 2500 must keep exactly that value, so
        // growth stops at 2500.
        MyPlayer.score = 2499;
        Frame();
        MyPlayer.score = 2500;
        Frame();
        Near(0.7f + 2499 / 400f, Find("player/Arrow").transform.localScale.x, 0.001f);
    }

    [Fact]
    public void KillReward()
    {
        var bots = LoadQuietMatch();
        Commands.Wait(2.1f);
        // After spawn protection, a 600-point victim gives its killer 600 / 20 = 30 points and one
        // kill.
        bots[0].GetComponent<Player>().score = 600;
        float size = Camera.main.orthographicSize;
        Hit(Find("player/Arrow"), bots[0]);
        Assert.Equal((30, 1), (MyPlayer.score, MyPlayer.kills));
        // Those 30 points widen the player's camera by 0.0375.
        Near(size + 0.0375f, Camera.main.orthographicSize, 0.0001f);
        var killer = bots[1].GetComponent<Player>();
        bots[2].GetComponent<Player>().score = 600;
        Hit(Weapon(bots[1]), bots[2]);
        // A bot killer gets the same 30 points on top of the 517 it holds in the quiet match.
        Assert.Equal((517 + 30, 1), (killer.score, killer.kills));
    }

    [Fact]
    public void KillRewardHeldTo10To50()
    {
        var bots = LoadQuietMatch();
        Commands.Wait(2.1f);
        int i = 0;
        // The reward is a twentieth of the victim's score, truncated and held between 10 and 50:
        // 219 gives 10 (10.95 cut down), 220 gives 11, 999 gives 49 and 1000 gives 50.
        foreach (var (victim, reward) in new[] { (219, 10), (220, 11), (999, 49), (1000, 50) })
        {
            int before = MyPlayer.score;
            bots[i].GetComponent<Player>().score = victim;
            Hit(Find("player/Arrow"), bots[i++]);
            Assert.Equal(reward, MyPlayer.score - before);
        }
        float size = Camera.main.orthographicSize;
        // Killing a 2500-point bot must leave the camera size unchanged.
        bots[5].GetComponent<Player>().score = 2500;
        Hit(Find("player/Arrow"), bots[5]);
        Assert.Equal(size, Camera.main.orthographicSize);
    }

    [Fact]
    public void OrbsArePulledInAndScore()
    {
        var bots = LoadQuietMatch();
        var orbs = GameObject.FindGameObjectsWithTag("Bola");
        float size = Camera.main.orthographicSize;
        // Orbs two units from the player and from bots[3] must be pulled in and destroyed within
        // 0.5 s; Assert.False on them relies on UnityEngine.Object's bool conversion, which is
        // false for a destroyed object.
        orbs[0].transform.position = At(Me) + new Vector3(2, 0, 0);
        orbs[1].transform.position = At(bots[3]) + new Vector3(2, 0, 0);
        Commands.Wait(0.5f);
        Assert.False(orbs[0] || orbs[1]);
        Assert.Equal(3, MyPlayer.score);
        // Each orb is worth 3, added here to the 551 that bots[3] holds; the bot must also drop
        // its orb target.
        Assert.Equal(551 + 3, bots[3].GetComponent<Player>().score);
        Assert.False(bots[3].GetComponent<BotMovement>().hasTargetBola);
        Assert.Contains("[audio] Sound Bola", Output);
        // Three orb points widen the camera by 0.0075.
        Near(size + 0.0075f, Camera.main.orthographicSize, 0.0001f);
    }

    [Fact]
    public void CatchScoresEachOrb()
    {
        LoadQuietMatch();
        // A bare Player with a trigger child holding Catch is placed at (200, -200), far from the
        // match; one frame lets its scripts start before two orbs are moved onto it.
        var owner = new GameObject("Catcher");
        owner.AddComponent<SpriteRenderer>();
        var player = owner.AddComponent<Player>();
        var net = new GameObject("Net");
        net.transform.SetParent(owner.transform, false);
        net.AddComponent<CircleCollider2D>().isTrigger = true;
        net.AddComponent<Catch>();
        owner.transform.position = new Vector3(200, -200, 0);
        Frame();
        foreach (var orb in GameObject.FindGameObjectsWithTag("Bola").Take(2)) orb.transform.position = new Vector3(200, -200, 0);
        Frame();
        // Each caught orb adds 3, so two orbs make 6.
        Assert.Equal(6, player.score);
    }

    [Fact]
    public void Hud()
    {
        PlayerPrefs.SetString("Username", "Ana");
        var bots = LoadQuietMatch();
        // Score 9000 puts the player first: the HUD reads score, kills, rank 1º and the top two
        // rows, and only the leader wears the crown (corona).
        MyPlayer.score = 9000;
        MyPlayer.kills = 2;
        Frame();
        Assert.Equal(new[] { "9000", "2", "1º", "1.  Ana", "9000", "2.  " + bots[28].GetComponent<Player>().username },
            new[] { "Score", "Kills", "Top", "Name 1", "Score 1", "Name 2" }.Select(n => Get<Text>("Canvas/" + n).text));
        // The player's own row is tinted; the other rows stay white.
        Assert.Equal(new Color(1, 0.78f, 0.69f), Get<Text>("Canvas/Name 1").color);
        Assert.Equal(Color.white, Get<Text>("Canvas/Name 2").color);
        Assert.True(MyPlayer.corona.activeSelf);
        Assert.False(bots[28].GetComponent<Player>().corona.activeSelf);
        // At 900 the player falls to sixth, so five players of the quiet match score above 900.
        MyPlayer.score = 900;
        Frame();
        Assert.Equal("6º", Get<Text>("Canvas/Top").text);
    }

    [Fact]
    public void EqualScoresAreSplit()
    {
        var bots = LoadQuietMatch();
        MyPlayer.score = 9000;
        bots[0].GetComponent<Player>().score = 9000;
        Frame();
        // A tie at 9000 is split by raising one of the two scores to 9001, so no two ranks are
        // equal; the pair is sorted, so the test does not care which one is raised.
        Assert.Equal(new[] { 9000, 9001 }, new[] { MyPlayer.score, bots[0].GetComponent<Player>().score }.OrderBy(s => s));
    }

    [Fact]
    public void RankingGoesOnWithFewerThanThirtyPlayers()
    {
        LoadQuietMatch();
        var ranking = Get<ScoreRanking>("Canvas");
        // With the ranking's list emptied and the player inactive, only 29 players remain; the
        // frame runs on a worker thread, so a frame that never ends fails the test after 5 s
        // instead of hanging it.
        ranking.players = new Player[0];
        Me.SetActive(false);
        Assert.True(Task.Run(Frame).Wait(5000), "the frame never ended");
        Assert.Equal(29, ranking.players.Length);
    }

    [Fact]
    public void BotsWanderChaseAndThrow()
    {
        Load("PartidaOffline");
        Commands.Wait(2.1f);
        var bots = Bots();
        // Every bot but bot and other is moved far off, so that only other can draw the bot's
        // attention.
        Me.transform.position = new Vector3(-100, 0, 0);
        for (int i = 0; i < bots.Length; i++) bots[i].transform.position = new Vector3(500 + 40 * i, 500, 0);
        GameObject bot = bots[0], other = bots[1];
        bot.transform.position = new Vector3(200, 0, 0);
        Commands.Wait(1);
        // Left alone for a second, the bot must have wandered away from its spot.
        Assert.NotEqual(new Vector3(200, 0, 0), At(bot));
        var movement = bot.GetComponent<BotMovement>();
        var attack = bot.GetComponentInChildren<BotAttack>();
        var chase = bot.GetComponentInChildren<BotColliderMove>();
        bool threw = false, sprinted = false, chased = false;
        for (int i = 0; i < 120; i++)
        {
            // other alternates between 3 and 60 units to the right; over 120 frames the bot must
            // at some point throw, sprint and pick other as its chase target.
            other.transform.position = At(bot) + new Vector3(i % 2 == 0 ? 3 : 60, 0, 0);
            Frame();
            (threw, sprinted, chased) = (threw || attack.isAttack, sprinted || movement.sprint, chased || chase.otherGameObject == other);
        }
        Assert.True(threw && sprinted && chased);
        var orb = GameObject.FindGameObjectsWithTag("Bola")[0];
        // An orb 2.5 units away must become the bot's target after one frame.
        orb.transform.position = At(bot) + new Vector3(2.5f, 0, 0);
        Frame();
        Assert.Equal(orb, movement.targetBola);
        Commands.Wait(1);
        // At y 39.7 the bot must turn round by about 180 degrees within a single frame.
        bot.transform.position = new Vector3(0, 39.7f, 0);
        float angle = bot.transform.eulerAngles.z;
        Frame();
        Near(180, Math.Abs(bot.transform.eulerAngles.z - angle), 0.5f);
    }

    [Fact]
    public void BotsChaseThePlayerToo()
    {
        var bot = LoadQuietMatch()[0];
        Commands.Wait(2.1f);
        var chase = bot.GetComponentInChildren<BotColliderMove>();
        // The player alternates between 5.8 and 60 units from the bot for up to 40 frames, until
        // the bot's chase collider picks it; no exception may be logged along the way.
        for (int i = 0; i < 40 && chase.otherGameObject != Me; i++)
        {
            Me.transform.position = At(bot) + new Vector3(i % 2 == 0 ? 5.8f : 60, 0, 0);
            Frame();
        }
        Assert.Equal(Me, chase.otherGameObject);
        Assert.DoesNotContain("[exception]", Output);
    }

    [Fact]
    public void BotDeathAndRespawn()
    {
        var bots = LoadQuietMatch();
        Commands.Wait(2.1f);
        // With the player at the origin and unrotated, the arrow's position is taken as the point
        // of death for the respawn checks below.
        Me.transform.position = Vector3.zero;
        Me.transform.rotation = Quaternion.identity;
        var death = At(Find("player/Arrow"));
        Hit(Find("player/Arrow"), bots[0]);
        Assert.True(Any("Humo(Clone)"));
        // A dead bot is half transparent, with its body and weapon colliders off, for 2 s; then it
        // is fully back.
        Assert.Equal(0.5f, bots[0].GetComponent<SpriteRenderer>().color.a);
        Assert.False(bots[0].GetComponent<CircleCollider2D>().enabled || Weapon(bots[0]).GetComponent<PolygonCollider2D>().enabled);
        Commands.Wait(2);
        Assert.True(bots[0].GetComponent<CircleCollider2D>().enabled && Weapon(bots[0]).GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(1f, bots[0].GetComponent<SpriteRenderer>().color.a);
        // The first 11 bots each die once (bots[0] already has), and each must reappear at once at
        // least 8 away on both axes and within 20 of the centre.
        foreach (var bot in bots.Take(11))
        {
            if (bot != bots[0]) Hit(Find("player/Arrow"), bot);
            AssertAwayFrom(death, At(bot), 20);
        }
    }

    [Fact]
    public void PlayerDeath()
    {
        // RemoveAds is set, yet the player still starts with its collider off and 0.5 alpha, the
        // spawn protection that DieOnce waits out.
        PlayerPrefs.SetInt("RemoveAds", 1);
        LoadQuietMatch();
        Assert.False(Get<CircleCollider2D>("player").enabled);
        Assert.Equal(0.5f, Get<SpriteRenderer>("player").color.a);
        MyPlayer.kills = 3;
        MyPlayer.score = 120;
        DieOnce();
        Assert.True(Get<Death>("player").isDead);
        Assert.Contains("[audio] player", Output);
        Assert.True(Any("Humo(Clone)"));
        Assert.True(Shown("Extra Life Panel"));
        // The extra-life panel's texts carry the kills and score set above, 3 and 120.
        Assert.Equal(new[] { "歼敌数: 3", "分数: 120", "是!" }, Find("Extra Life Panel").transform.GetComponentsInChildren<Text>().Select(t => t.text));
        // The black overlay must take taps while the panel is up.
        Assert.True(Get<Image>("Canvas/Fondo Negro").raycastTarget);
    }

    [Fact]
    public void ExtraLifeByAd()
    {
        LoadQuietMatch();
        var death = DieOnce();
        // Watching the ad revives the player at once, hides the panel and the overlay, and spends
        // the extra life, leaving lifes at 0.
        Commands.Tap("player", "ShowAd");
        Assert.True(Me.activeSelf);
        Assert.False(Find("Extra Life Panel").activeSelf || Find("Canvas/Fondo Negro").activeSelf);
        Assert.Equal(0, Get<Death>("player").lifes);
        // Each pass checks the spot, then taps ShowAd again: all 15 respawns must land at least 8
        // away on both axes and within 30 of the centre; the player comes back protected, with its
        // collider off.
        for (int i = 0; i < 15; i++, Commands.Tap("player", "ShowAd")) AssertAwayFrom(death, At(Me), 30);
        Assert.False(Get<CircleCollider2D>("player").enabled);
    }

    [Fact]
    public void SkippedAdThenVideoThenLastDeath()
    {
        LoadQuietMatch();
        var death = DieOnce();
        // A skipped ad revives nothing and keeps the life at 1; NewLife goes through the confirm
        // video instead and then revives the player.
        Advertisement.TestResult = ShowResult.Skipped;
        Commands.Tap("player", "ShowAd");
        Assert.False(Me.activeSelf);
        Assert.Equal(1, Get<Death>("player").lifes);
        Commands.Tap("player", "NewLife");
        Assert.Contains("ILBridge.mediaLoadConfirmVideo()", Output);
        Assert.True(Me.activeSelf);
        Assert.False(Shown("Extra Life Panel"));
        AssertAwayFrom(death, At(Me), 30);
        // With no life left, the second death opens the restart panel instead of the extra-life
        // one and clears the trial skin.
        PlayerPrefs.SetInt("TrySkin", 5);
        MyPlayer.kills = 4;
        DieOnce();
        Assert.True(Find("Restart Panel").activeSelf);
        Assert.False(Find("Extra Life Panel").activeSelf);
        Assert.Equal("歼敌数: 4", Get<Text>("Canvas/Restart Panel/Kills Text").text);
        Assert.Equal(0, Pref("TrySkin"));
    }

    [Fact]
    public void QuitAndRestartKeepTotals()
    {
        // Quit adds the match to the totals: games 2 + 1 = 3, kills 10 + 7 = 17, score 1000 + 50 =
        // 1050, topKills rises to 7 and sets NewTop, while topScore keeps 100 because 50 is lower.
        foreach (var (key, value) in new[] { ("totalGames", 2), ("totalKills", 10), ("totalScore", 1000), ("topKills", 5), ("topScore", 100) })
            PlayerPrefs.SetInt(key, value);
        LoadQuietMatch();
        MyPlayer.kills = 7;
        MyPlayer.score = 50;
        Commands.Tap("player", "Quit");
        Assert.Equal(new[] { 3, 17, 1050, 7, 100, 1 }, new[] { "totalGames", "totalKills", "totalScore", "topKills", "topScore", "NewTop" }.Select(Pref));
        MyPlayer.score = 300;
        // Restart counts the match again with its current values, so the menu later shows 4 games,
        // 17 + 7 = 24 kills, 1050 + 300 = 1350 score and topScore 300; the new match starts at 0
        // kills.
        Commands.Tap("player", "RestartScene");
        Assert.Equal(0, MyPlayer.kills);
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        Load("Menu");
        Assert.Equal(new[] { "4", "24", "1350", "7", "300" }, Get<Stats>("Stats").GetComponentsInChildren<Text>().Select(t => t.text));
    }

    [Fact]
    public void SmokeGoesAndCrownTurns()
    {
        var bots = LoadQuietMatch();
        Commands.Wait(2.1f);
        Hit(Find("player/Arrow"), bots[0]);
        var smoke = Engine.SceneObjects().Single(o => o.name == "Humo(Clone)");
        // A copy of the smoke with OnlyDeactivate set must end up inactive rather than destroyed.
        var kept = UnityEngine.Object.Instantiate(smoke, Vector3.zero, Quaternion.identity);
        kept.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        var crown = bots[28].GetComponent<Player>().corona.transform;
        float angle = crown.localEulerAngles.z;
        Commands.Wait(1);
        // bots[28]'s crown turns 90 degrees a second, wrapped with % 360.
        Near((angle + 90) % 360, crown.localEulerAngles.z, 1);
        Commands.Wait(0.6f);
        // By 1.6 s the original smoke must have destroyed itself.
        Assert.False(smoke);
        Assert.True(kept && !kept.activeSelf);
    }
}

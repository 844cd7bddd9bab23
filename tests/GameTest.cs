using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty prefs of its own, the ads finishing and the store unpaid.</summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "arena-tests-" + Guid.NewGuid() + ".txt");
        Advertisement.TestResult = ShowResult.Finished;
        UnityPurchasing.TestPays = false;
        Scenes.Register();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
    }

    protected string Output => output.ToString();

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Commands.FrameLength);
    }

    protected static void Frame() => Engine.Frame(Commands.FrameLength);
    protected static GameObject Find(string path) => Commands.Find(path);
    protected static T Get<T>(string path) => Find(path).GetComponent<T>();
    protected static bool Shown(string path) => Find(path).activeInHierarchy;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static void Near(float expected, float actual, float within = 0.05f) => Assert.InRange(actual, expected - within, expected + within);

    protected static GameObject[] Bots() => Engine.SceneObjects().Where(o => o.name == "Bot(Clone)").ToArray();

    /// <summary>Loads the match with the player out of the orb field and the bots standing far apart, each with
    /// a score of its own and no kills, so that nothing happens by chance.</summary>
    protected static GameObject[] LoadQuietMatch()
    {
        Load("PartidaOffline");
        Find("player").transform.position = new Vector3(-100, 0, 0);
        var bots = Bots();
        for (int i = 0; i < bots.Length; i++)
        {
            bots[i].transform.position = new Vector3(500 + 40 * i, 500, 0);
            bots[i].GetComponent<BotMovement>().enabled = false;
        }
        Commands.Wait(0.5f);
        foreach (var player in UnityEngine.Object.FindObjectsOfType(typeof(Player)).Cast<Player>()) player.kills = 0;
        for (int i = 0; i < bots.Length; i++) bots[i].GetComponent<Player>().score = 500 + 17 * i;
        Get<Player>("player").score = 0;
        Frame();
        return bots;
    }

    /// <summary>Puts the victim's body onto the weapon, both players facing up so that only that pair meets, then runs a frame.</summary>
    protected static void Hit(GameObject weapon, GameObject victim)
    {
        weapon.transform.parent.rotation = Quaternion.identity;
        victim.transform.rotation = Quaternion.identity;
        victim.transform.position = weapon.transform.position;
        Frame();
    }
}

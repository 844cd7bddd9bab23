// The scenes, built in code as the engine's scene files would lay them out: "Menu" and
// "PartidaOffline" with their prefabs. Art is blank placeholder sprites. Inspector values, private
// ones too, are set by reflection, as the engine's serializer does.
using System.Linq;
using System.Reflection;
using BeautifulTransitions.Scripts.Transitions.Components.GameObject;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Slot count in the skins menu and sprite count for SkinManager, so skin indexes 0 to 22 match
    /// on both sides.
    /// </summary>
    public const int SkinCount = 23;

    public static void Register()
    {
        // These names must be the ones passed to SceneManager.LoadScene, as Program and the load
        // command do.
        Engine.RegisterScene("Menu", BuildMenu);
        Engine.RegisterScene("PartidaOffline", BuildMatch);
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        // worldPositionStays is false and localPosition is set after it, so x and y are offsets
        // from the parent and z is always 0.
        if (parent != null) o.transform.SetParent(parent.transform, false);
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>Adds a component and sets its inspector fields from name, value pairs.</summary>
    static T Add<T>(GameObject o, params object[] fields) where T : Component
    {
        var component = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            // GetField with NonPublic misses private fields declared on a base class, so the
            // lookup climbs the base types until one declares the name; a name that no type
            // declares runs type to null and throws.
            for (var type = typeof(T); field == null; type = type.BaseType)
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // The arguments must alternate name then value, and each value is set as given, so it
            // must fit the field's type.
            field.SetValue(component, fields[i + 1]);
        }
        return component;
    }

    static Text Label(GameObject parent, string name, string text = "") => Add<Text>(Child(parent, name), "text", text);

    /// <summary>
    /// Named "&lt;name&gt; 0", "&lt;name&gt; 1" and so on: Sprites("orb", 4) gives orb 0 to orb 3.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite(name + " " + i)).ToArray();

    static void BuildMenu()
    {
        // The camera sits at z -10, in front of the z 0 plane that every Child is put on.
        Add<Camera>(Child(null, "Main Camera", tag: "MainCamera")).transform.localPosition = new Vector3(0, 0, -10);
        var menu = Child(null, "Menu");
        var iap = Child(null, "IAP");
        var sounds = Child(null, "Sounds");
        var couponYes = Add<AudioSource>(Child(sounds, "Coupon Yes"));
        var couponNo = Add<AudioSource>(Child(sounds, "Coupon No"));
        var unlocked = Add<AudioSource>(Child(sounds, "Skin Unlocked"));
        var canvas = Child(null, "Canvas");

        var principal = Child(canvas, "Menu Principal");
        var soundBoton = Add<Image>(Child(principal, "Sound"));
        var stats = Child(principal, "Stats");
        var statTexts = new[] { "Total Games", "Total Kills", "Total Score", "Top Kills", "Top Score" }.Select(n => Label(stats, n)).ToArray();
        // Stats gets the five labels in the order of the names above.
        Add<Stats>(stats, "totalGames", statTexts[0], "totalKills", statTexts[1], "totalScore", statTexts[2], "topKills", statTexts[3], "topScore", statTexts[4]);
        var panel = Child(Child(principal, "OPCIONES"), "Panel");
        Child(panel, "Boton Rate");
        var username = Child(panel, "InputField");
        Add<InputField>(username);
        // This label under InputField is what Menu later receives as usernameText; the InputField
        // component itself gets no fields.
        var usernameText = Label(username, "Text");
        foreach (var item in new[] { "No Ads", "Boton Privacy Policy", "Twitter", "Instagram", "YouTube" }) Child(panel, item);
        var cupon = Child(Child(panel, "CUPON"), "Cupon Input");
        Add<InputField>(cupon);
        var cuponText = Label(cupon, "Text");

        var skins = Child(canvas, "Menu Skins");
        // Kept by index for later lookups: CheckPurchase takes the Ad buttons of slots 8 to 11
        // (Range(8, 4)), and Menu gets slot 12.
        var slots = new GameObject[SkinCount];
        for (int i = 0; i < SkinCount; i++)
        {
            var slot = slots[i] = Child(skins, "Skin " + i);
            var candado = Child(slot, "Candado");
            var use = Child(slot, "Use");
            var ad = Child(slot, "Ad");
            var logro = Label(slot, "Logro", "Logro " + i).gameObject;
            var tick = Child(slot, "Tick");
            var comingSoon = Label(slot, "Coming Soon", "Coming soon").gameObject;
            Label(slot, "Nombre", "Skin " + i);
            // The slot's SkinCollection, UseSkin and BuySkin share this slot's Candado, Use and
            // Tick objects, and every slot shares the one Skin Unlocked sound.
            Add<SkinCollection>(slot, "numSkin", i, "candado", candado, "useBoton", use, "adBoton", ad, "logroTexto", logro, "tick", tick, "skinUnlockedSound", unlocked);
            Add<UseSkin>(use, "numBoton", i, "comingSoonText", comingSoon, "tick", tick);
            Add<BuySkin>(ad, "numBoton", i, "candado", candado, "useBoton", use, "skinUnlockedSound", unlocked);
        }
        // After the slots, so that its hiding of the watch-ad buttons is what each frame ends with.
        Add<CheckPurchase>(Child(skins, "CheckPurchase"), "WatchAdButtons", Enumerable.Range(8, 4).Select(i => slots[i].transform.Find("Ad").gameObject).ToArray());

        var ratePanel = Child(canvas, "Rate Panel");
        Add<TransitionMoveTraget>(ratePanel);
        // The rate panel starts hidden; Rate is handed it below.
        ratePanel.SetActive(false);
        var fondoNegro = Child(canvas, "Fondo Negro");
        Add<TransitionFade>(fondoNegro);

        Add<Rate>(menu, "ratePanel", ratePanel, "fondoNegro", fondoNegro);
        var skin12 = slots[12].transform;
        // Arguments run left to right, so Fondo Negro's Image is added while this call is built;
        // the skin12 entries are slot 12's Use, Candado, the slot itself and its Nombre label.
        Add<Menu>(menu, "menuPrincipal", principal, "menuSkins", skins, "usernameText", usernameText, "inputfieldText", cuponText,
            "fondoNegro", Add<Image>(fondoNegro), "soundBoton", soundBoton, "soundOn", new Sprite("soundOn"), "soundOff", new Sprite("soundOff"),
            "skin12Boton", skin12.Find("Use").gameObject, "skin12Candado", skin12.Find("Candado").gameObject, "skin12Panel", skin12.gameObject,
            "skin12Nombre", skin12.Find("Nombre").GetComponent<Text>(), "couponYes", couponYes, "couponNo", couponNo);
        Add<SkinLogros>(menu);
        Add<AudioManager>(menu);
        Add<IAPManager>(iap);
    }

    static void BuildMatch()
    {
        var camera = Child(null, "Main Camera", tag: "MainCamera");
        camera.transform.localPosition = new Vector3(0, 0, -10);
        Add<Camera>(camera);
        var manager = Child(null, "GameManager", tag: "GameManager");
        Add<AudioSource>(Child(null, "Sound Bola"));
        // Four walls tagged Border, each 84 long and 2 thick, centred 41 from the middle, so the
        // space inside runs from -40 to 40 on both axes.
        foreach (var (x, y, width, height) in new[] { (0, 41, 84, 2), (0, -41, 84, 2), (-41, 0, 2, 84), (41, 0, 2, 84) })
            Add<BoxCollider2D>(Child(null, "Border", x, y, "Border"), "size", new Vector2(width, height));
        var player = Child(null, "player", tag: "Player");
        var canvas = Child(null, "Canvas");

        // Prefabs come from Engine.Prefab and get their parts here; Object.Instantiate copies them
        // into the scene.
        var smoke = Engine.Prefab("Humo");
        // The smoke lasts one second, since the stub ParticleSystem stays alive for its duration.
        Add<ParticleSystem>(smoke, "duration", 1f);
        Add<CFX_AutoDestructShuriken>(smoke);
        var target = Engine.Prefab("Random Target");
        Add<RandomTarget>(target);
        var label = Engine.Prefab("Name Label");
        Add<TextMeshPro>(Child(label, "Text"));
        var orb = Engine.Prefab("Bola");
        orb.tag = "Bola";
        Add<Magnet>(orb);
        Add<MagnetIgnore>(orb);
        Add<SpriteRenderer>(orb);
        Add<CircleCollider2D>(orb, "isTrigger", true, "radius", 0.25f);
        Add<Rigidbody2D>(orb);

        var bot = Engine.Prefab("Bot");
        bot.tag = "Player";
        // The bot gets the same body as the player, but its weapon script is BotAttack rather than
        // Attack.
        var (botArrow, botArrowPos, botArrowTarget, botCorona) = Body(bot);
        Add<BotAttack>(botArrow, "arrowPos", botArrowPos, "arrowTarget", botArrowTarget);
        Add<Player>(bot, "corona", botCorona);
        Add<BotInfo>(bot);
        Add<BotMovement>(bot);
        Add<BotDeath>(bot, "humoParticle", smoke);
        Add<BotRandomTarget>(bot, "randomTargetPrefab", target);
        Add<UsernameScreen>(bot, "textoPrefab", label);
        // The bot's sensing rings, all triggers: Bola range 3, attack 4, sprint 5, move 6.
        Add<BotColliderAttack>(Range(bot, "Attack Range", 4), "arrow", botArrow);
        Add<BotColliderSprint>(Range(bot, "Sprint Range", 5));
        Add<BotColliderMove>(Range(bot, "Move Range", 6));
        Add<BotMagnetBola>(Range(bot, "Bola Range", 3));

        var scoreText = Label(canvas, "Score");
        var killsText = Label(canvas, "Kills");
        var top = Label(canvas, "Top");
        // Five name and five score labels, handed to ScoreRanking as arrays in this order.
        var names = Enumerable.Range(1, 5).Select(i => Label(canvas, "Name " + i)).ToArray();
        var scores = Enumerable.Range(1, 5).Select(i => Label(canvas, "Score " + i)).ToArray();
        var stamina = Add<Image>(Child(canvas, "Stamina"));
        var joystick = Add<EasyJoystick>(Child(canvas, "Joystick"));
        var extraLife = Child(canvas, "Extra Life Panel");
        Add<TransitionMoveTraget>(extraLife);
        var restart = Child(canvas, "Restart Panel");
        Add<TransitionMoveTraget>(restart);
        var fondoNegro = Child(canvas, "Fondo Negro");
        Add<Image>(fondoNegro);
        Add<TransitionFade>(fondoNegro);
        Add<CanvasController>(canvas, "scoreText", scoreText, "killsText", killsText);
        Add<ScoreRanking>(canvas, "textTop", top, "textName", names, "textScore", scores);

        var (arrow, arrowPos, arrowTarget, corona) = Body(player);
        Add<Attack>(arrow, "arrowPos", arrowPos, "arrowTarget", arrowTarget, "soundKill", Add<AudioSource>(arrow));
        Add<Player>(player, "corona", corona);
        // The Extra Life and Restart labels are made inside this call, under their panels, while
        // both panels are still active.
        Add<Death>(player, "humoParticle", smoke, "extraLifePanel", extraLife, "restartPanel", restart, "fondoNegro", fondoNegro,
            "killText", Label(extraLife, "Kills Text"), "scoreText", Label(extraLife, "Score Text"), "newLifeText", Label(extraLife, "New Life Text"),
            "killText2", Label(restart, "Kills Text"), "scoreText2", Label(restart, "Score Text"), "soundDeath", Add<AudioSource>(player));
        Add<PlayerMovement>(player, "staminaSprite", stamina, "moveJoy", joystick);
        Add<UsernameScreen>(player, "textoPrefab", label);
        // Both end panels start hidden, after Death has been given their labels.
        extraLife.SetActive(false);
        restart.SetActive(false);

        Add<CameraFollow>(camera, "player", player);
        // One sprite per skin slot of the menu, and four orb sprites for SpawnBola.
        Add<SkinManager>(manager, "skins", Sprites("skin", SkinCount));
        Add<SpawnBot>(manager, "bot", bot);
        Add<SpawnBola>(manager, "bola", orb, "spritesBola", Sprites("orb", 4));
        Add<AudioManager>(manager);
    }

    /// <summary>What the player and a bot share: renderers, body and collider; the weapon first among the children.</summary>
    static (GameObject arrow, GameObject arrowPos, GameObject arrowTarget, GameObject corona) Body(GameObject o)
    {
        Add<SpriteRenderer>(o);
        Add<CircleCollider2D>(o);
        Add<Rigidbody2D>(o);
        Add<TrailRenderer>(o);
        // Arrow is the first child made, so it is child 0 of the player and of each bot.
        var arrow = Child(o, "Arrow", 0, 0.9f, "Arrow");
        Add<SpriteRenderer>(arrow);
        Add<PolygonCollider2D>(arrow, "radius", 0.3f);
        Add<Rigidbody2D>(arrow);
        // Arrow Pos sits where the arrow starts, 0.9 up, and Arrow Target 6 up, both in the body's
        // local frame.
        var arrowPos = Child(o, "Arrow Pos", 0, 0.9f);
        var arrowTarget = Child(o, "Arrow Target", 0, 6);
        // Two triggers, told apart by their tags: Magnet with radius 3 and Magnet Inside with
        // radius 0.4.
        Add<CircleCollider2D>(Child(o, "Magnet", tag: "Magnet"), "isTrigger", true, "radius", 3f);
        Add<CircleCollider2D>(Child(o, "Magnet Inside", tag: "MagnetInside"), "isTrigger", true, "radius", 0.4f);
        var corona = Child(o, "Corona", 0, 1.2f);
        // The crown floats 1.2 above the body, and CFX_AutoRotate is given a rotation of 90
        // degrees about Z.
        Add<CFX_AutoRotate>(corona, "rotation", new Vector3(0, 0, 90));
        Add<SpriteRenderer>(corona);
        return (arrow, arrowPos, arrowTarget, corona);
    }

    static GameObject Range(GameObject bot, string name, float radius)
    {
        // Each range is a child trigger circle, so it moves with the bot.
        var range = Child(bot, name);
        Add<CircleCollider2D>(range, "isTrigger", true, "radius", radius);
        return range;
    }
}

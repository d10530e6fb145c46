/*
 * Builds the game's object tree in code. A Prefabs root holds the panel prefabs, and a Scene root
 * holds the manager object, the stage with the ball, the follow camera and the canvas. Both roots
 * start inactive, so no Awake runs while the tree is built, and every serialized field a component
 * reads in Awake is filled by the time the last step activates the Scene root. Make adds a
 * component and fills its empty Text, Button, Image and GameObject fields with new children. Set
 * writes private serialized fields by reflection. BuildChallenge and BuildShop add the level tiles
 * and the four shop tabs.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity's loader builds it from the scene and prefab files:
/// objects, components and serialized fields only, no game logic.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Builds the scene under an inactive root, then activates it (GameManager.Awake starts the
    /// game). Returns the canvas that holds the panels.
    /// </summary>
    public static Transform Load()
    {
        // The Prefabs root is never activated in Load, so the panels built under it do not run
        // Awake here.
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        // While this root is inactive, components added under it do not get Awake, so fields
        // assigned after AddComponent are in place before activation.
        Transform root = new GameObject("Scene").transform;
        root.gameObject.SetActive(false);

        // All eight managers sit on this one object because GameManager.Awake finds them with
        // GetComponent and GetComponents on its own object.
        GameObject game = Child("GameManager", root);
        game.AddComponent<GameManager>();
        game.AddComponent<SaveManager>();
        UIManager ui = game.AddComponent<UIManager>();
        StageManager stage = game.AddComponent<StageManager>();
        PlayerManager player = game.AddComponent<PlayerManager>();
        CameraManager cameraManager = game.AddComponent<CameraManager>();
        ParticleManager particle = game.AddComponent<ParticleManager>();
        SoundManager sound = game.AddComponent<SoundManager>();

        // The stage layer starts hidden, with the ball object as its child.
        stage.StageLayer = Child("Stage", root);
        stage.StageLayer.SetActive(false);
        GameObject ball = Child("Player", stage.StageLayer.transform);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<SpriteRenderer>();
        player.player = ball.transform;
        player.angularReduce = 0.05f;
        // Four skin renderers on children named 0 to 3, with sprites named ball_1 to ball_4,
        // handed to PlayerManager's private sprite field.
        SpriteRenderer[] skins = new SpriteRenderer[4];
        for (int i = 0; i < skins.Length; i++)
        {
            skins[i] = Child(i.ToString(), game.transform).AddComponent<SpriteRenderer>();
            skins[i].sprite = new Sprite("ball_" + (i + 1));
        }
        Set(player, "m_PlayerSprites", skins);
        // The camera object starts inactive, but CameraManager.Awake can still read its
        // transform's starting position.
        cameraManager.playerCamera = Child("PlayerCamera", root).AddComponent<Camera>();
        cameraManager.playerCamera.gameObject.SetActive(false);
        Set(particle, "m_Particle", Child("Particle", ball.transform));
        Set(particle, "m_FollowEffect", Child("FollowEffect", ball.transform));
        Set(sound, "m_Music", Child("Music", game.transform).AddComponent<AudioSource>());
        Set(sound, "m_Click", Child("Click", game.transform).AddComponent<AudioSource>());

        // The canvas is the transform returned to the caller and walked for the screen report.
        Transform canvas = Child("Canvas", root).transform;
        // Panel_Tip is the only panel built directly on the canvas; the rest go under Prefabs.
        Make(typeof(Panel_Tip), "Panel_Tip", canvas);
        Set(ui, "m_Panel", canvas);
        Set(ui, "m_UICanvasScaler", canvas.gameObject.AddComponent<CanvasScaler>());
        Set(ui, "m_PanelBackground", Make(typeof(Panel_BG), "Panel_BG", prefabs));
        // The index of each entry becomes the index in m_Panels, and indexes 0, 2 and 4 are read
        // back below as Open, Skin and Challenge, so a reorder must also change those casts.
        PanelType[] order = { PanelType.Open, PanelType.InGame, PanelType.Skin, PanelType.GetItems, PanelType.Challenge, PanelType.Level, PanelType.Pause, PanelType.ShowItems, PanelType.LookVideo, PanelType.Revive, PanelType.Fail, PanelType.Combo };
        PanelDetail[] panels = new PanelDetail[order.Length];
        // Indexes 0 to 8 get a delay of 0 and indexes 9 to 11 (Revive, Fail, Combo) get 1 second.
        for (int i = 0; i < order.Length; i++)
        {
            // The panel class is looked up by name in PanelView's assembly; for example,
            // PanelType.Fail needs a class named exactly Panel_Fail.
            PanelView panel = (PanelView)Make(typeof(PanelView).Assembly.GetType("Panel_" + order[i]), "Panel_" + order[i], prefabs);
            // What the main screen and the shop can reach loads first; the run's end screens a
            // second later.
            panels[i] = new PanelDetail { panel = panel, type = order[i], delayTime = i < 9 ? 0f : 1f };
        }
        Set(ui, "m_Panels", panels);
        Panel_Open open = (Panel_Open)panels[0].panel;
        // Parenting the timer text to the gift button makes it show and hide with that button, and
        // it is reported under the button's path.
        open.m_Time.transform.SetParent(open.m_giftBtn.transform);
        BuildChallenge((Panel_Challenge)panels[4].panel);
        BuildShop((Panel_Skin)panels[2].panel);

        // Activating the root runs Awake on the active components beneath it, including
        // GameManager.Awake, which starts the managers.
        root.gameObject.SetActive(true);
        return canvas;
    }

    private static void BuildChallenge(Panel_Challenge challenge)
    {
        // Two levels with ids 1 and 2, each with its own describe text.
        challenge.levels = new LevelInfo[2];
        string[] describes = { "穿过 10 个圈", "连续 5 次空心入框" };
        for (int i = 0; i < challenge.levels.Length; i++)
        {
            // The Button must exist on the same object because LevelInfo.Awake fetches it with
            // GetComponent; Make adds it before the LevelInfo.
            LevelInfo level = (LevelInfo)Make(typeof(LevelInfo), "Level_" + (i + 1), challenge.transform, true);
            level.id = i + 1;
            level.describe = describes[i];
            challenge.levels[i] = level;
        }
    }

    private static void BuildShop(Panel_Skin skin)
    {
        // Tab indexes are fixed by this order: 0 balls, 1 rings, 2 effects, 3 coins; Tile and the
        // effects and coin code below rely on them.
        string[] tabs = { "Balls", "Rings", "Effects", "Coins" };
        skin.ItemPanel = new GameObject[tabs.Length];
        skin.ItemIcon = new GameObject[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            skin.ItemPanel[i] = Child(tabs[i], skin.transform);
            skin.ItemIcon[i] = Child(tabs[i] + "Icon", skin.transform);
            // The effects tab at index 2 gets no ScrollRect.
            if (i != 2)
            {
                // The scrollbar object is a child of the skin panel, not of the tab it scrolls.
                skin.ItemPanel[i].AddComponent<ScrollRect>().verticalScrollbar = Child("Scrollbar", skin.transform).AddComponent<Scrollbar>();
            }
        }
        skin.ItemPanel[0].AddComponent<ShowLevels>();
        skin.ItemPanel[1].AddComponent<ShowLevels>();
        // Ball tiles have ids 1 to 4 and ring tiles ids 31 to 33, each with its own price and
        // unlock rule.
        skin.ballsInfo = new BallSkinInfo[]
        {
            Tile<BallSkinInfo>(skin, 0, new ItemDetail { id = 1, price = 0, unlockType = UnlockType.watch_video, unlockLevel = 0, unlockCondition = "watch_video" }),
            Tile<BallSkinInfo>(skin, 0, new ItemDetail { id = 2, price = 50, unlockType = UnlockType.watch_video, unlockLevel = 0, unlockCondition = "watch_video" }),
            Tile<BallSkinInfo>(skin, 0, new ItemDetail { id = 3, price = 100, unlockType = UnlockType.use_skin, unlockLevel = 0, unlockCondition = "use_skin" }),
            Tile<BallSkinInfo>(skin, 0, new ItemDetail { id = 4, price = 200, unlockType = UnlockType.uninterrupted_login, unlockLevel = 1, unlockCondition = "uninterrupted_login" })
        };
        skin.ringsInfo = new RingSkinInfo[]
        {
            Tile<RingSkinInfo>(skin, 1, new ItemDetail { id = 31, price = 0, unlockType = UnlockType.watch_video, unlockLevel = 0, unlockCondition = "watch_video" }),
            Tile<RingSkinInfo>(skin, 1, new ItemDetail { id = 32, price = 50, unlockType = UnlockType.total_login, unlockLevel = 0, unlockCondition = "total_login" }),
            Tile<RingSkinInfo>(skin, 1, new ItemDetail { id = 33, price = 100, unlockType = UnlockType.use_life, unlockLevel = 0, unlockCondition = "use_life" })
        };

        // EffectSkinInfo goes onto the existing effects tab object, so the name and parent
        // arguments are not used, and its buttons and state text become children of that tab.
        EffectSkinInfo effects = (EffectSkinInfo)Make(typeof(EffectSkinInfo), null, null, false, skin.ItemPanel[2]);
        effects.Price = 100;
        // There is a single effect page, for Acid.
        Effect_TypePanel page = (Effect_TypePanel)Make(typeof(Effect_TypePanel), "Acid", skin.ItemPanel[2].transform);
        page.ClickType = ParticleType.Acid;
        Set(page, "m_EffectInfo", effects);
        // One colour button per ParticleColor name; Effect_TypePanel must declare a public field
        // m_ plus that name, or GetField returns null and the SetValue call throws.
        string[] colors = Enum.GetNames(typeof(ParticleColor));
        for (int i = 0; i < colors.Length; i++)
        {
            Effect_ColorBtn button = Child("m_" + colors[i], page.transform).AddComponent<Effect_ColorBtn>();
            // Ids count up from 44 in name order, so the third name gets 46.
            button.id = 44 + i;
            typeof(Effect_TypePanel).GetField("m_" + colors[i]).SetValue(page, button);
        }
        effects.type = new[] { page };
        skin.effectsInfo = effects;

        // Two coin packs under the coins tab: coins_500 gives 500 and coins_1200 gives 1200.
        string[] packs = { "coins_500", "coins_1200" };
        long[] coins = { 500, 1200 };
        skin.sellInfo = new SellInfo[packs.Length];
        for (int i = 0; i < packs.Length; i++)
        {
            skin.sellInfo[i] = (SellInfo)Make(typeof(SellInfo), "Pack_" + (i + 1), skin.ItemPanel[3].transform, true);
            skin.sellInfo[i].sellDetail = new SellDetail { id = packs[i], coin = coins[i] };
        }
    }

    /// <summary>
    /// Names the tile Ball_ plus the id on tab 0 and Ring_ plus the id on any other tab (for
    /// example Ring_32), and always gives it a Button.
    /// </summary>
    private static T Tile<T>(Panel_Skin skin, int tab, ItemDetail detail) where T : SkinInfo
    {
        T tile = (T)Make(typeof(T), (tab == 0 ? "Ball_" : "Ring_") + detail.id, skin.ItemPanel[tab].transform, true);
        tile.m_Detail = detail;
        return tile;
    }

    private static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// A component on a new object under parent (or on the given object), with a Button beside it
    /// when asked, and its empty Text, Button, Image and GameObject fields filled with new children
    /// named after the field.
    /// </summary>
    private static Component Make(Type type, string name, Transform parent, bool withButton = false, GameObject on = null)
    {
        // When on is given, name and parent are ignored and the component joins that object.
        GameObject go = on ?? Child(name, parent);
        if (withButton)
        {
            go.AddComponent<Button>();
        }
        // The Button is added first so that a component looking up its Button on the same object
        // finds it.
        Component component = go.AddComponent(type);
        // Walks from the concrete type up to MonoBehaviour, one level at a time, so private fields
        // declared in base classes are filled too; the type must derive from MonoBehaviour for the
        // walk to end.
        for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type fieldType = field.FieldType;
                // Fields that already hold a value are kept, and only exact Text, Button, Image
                // and GameObject fields are filled; an Effect_ColorBtn field stays null, which is
                // why BuildShop sets those itself.
                if (field.GetValue(component) != null || (fieldType != typeof(Text) && fieldType != typeof(Button) && fieldType != typeof(Image) && fieldType != typeof(GameObject)))
                {
                    continue;
                }
                GameObject child = Child(field.Name, go.transform);
                // A GameObject field gets the bare child, and any other field gets a new component
                // of its own type on that child.
                field.SetValue(component, fieldType == typeof(GameObject) ? (object)child : child.AddComponent(fieldType));
            }
        }
        return component;
    }

    /// <summary>
    /// Sets a serialized private field, as the loader does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // The lookup covers only the runtime type's own non-public instance fields, so a private
        // field declared in a base class is not found here.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

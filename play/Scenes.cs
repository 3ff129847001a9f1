/*
 * Makes each scene of the build list in code. The list is indexed by build index, and each entry
 * holds a title and a builder. Build clears the dialogue-box registry and then runs the builder.
 * The builder creates the scene's script object and the objects for its fields with the small
 * helpers at the end, and hooks each button's onClick to a script method. Every GameObject joins
 * the open scene when it is made, so creation order is what Host's newest-first lookups see. The
 * static constructor registers the assets loaded by name, and Seen tells Host which objects count
 * as visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The build list. The scene files are not in the repository: each scene is made here in code, with
/// the object that carries its script and the objects that the script's fields and its job need, each
/// named after the field it fills; art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Array position is the build index, 0 to 26. Indexes 1 and 2 share the Instructions builder
    /// and differ only in the title that Screen prints.
    /// </summary>
    static readonly (string title, Action build)[] list =
    {
        ("Zacetek_igre", Menu),
        ("Navodila_opis_igre (opis igre)", Instructions),
        ("Navodila_opis_igre (navodilo za ucitelje)", Instructions),
        ("IgrasPrvic", FirstOrSecondPlay),
        ("Tutoriali", Tutorial),
        ("VsobiNextScene", Room),
        ("PredHisoNextScene", BeforeHouse),
        ("Smerokaz1", Signposts1),
        ("PredPekarno", BeforeBakery),
        ("VPekarniNextScene", InBakery),
        ("Pekarna1N", Shelves),
        ("Pekarna2N", Lamps),
        ("DrugicPredPekarno", BeforeBakeryAgain),
        ("Smerokaz2", Signposts2),
        ("PredKnjigarno", BeforeBookshop),
        ("VKnjigarni", InBookshop),
        ("GameManageHandler", BinaryTyping),
        ("DragDropManagerHandler", HexTiles),
        ("VKnjigarni_2", InBookshopAgain),
        ("PredSestavljanko", BeforePuzzle),
        ("Sestavljanka", Puzzle),
        ("NextScene", DialogueVideo),
        ("PretvoriTelefonskoStevilko", Phone),
        ("Srcki_0_4", Ending0To4),
        ("Srcki_5_8", Ending5To8),
        ("Srcki_9_12", Ending9To12),
        ("KonecIgre", End),
    };

    /// <summary>The dialogue box's objects and the animator that slides the box in and out.</summary>
    static readonly Dictionary<GameObject, Animator> dialogueBox = new Dictionary<GameObject, Animator>();

    /// <summary>The assets that the scripts load by name.</summary>
    static Scenes()
    {
        // Each of these is a blank sprite that carries only its name.
        foreach (string sprite in new[] { "crossroads", "crossroads_2", "smerokaz_kov", "smerokaz_kov_obroba", "knjigarna_objekt_zunanjost", "knjigarna_objekt_zunanjost_obroba" })
        {
            Resources.Add(Blank(sprite));
        }
        Resources.Add(new VideoClip("VID_1088070711_145210_456", 110));
        // Sixteen prefabs, one per hex digit: digit 10 gives prefab dragItemsA with sprite A. Each
        // is tagged number and gets a default 1 by 1 box.
        for (int digit = 0; digit < 16; digit++)
        {
            GameObject prefab = PlayerLoop.Prefab("dragItems" + digit.ToString("X"));
            prefab.tag = "number";
            prefab.AddComponent<SpriteRenderer>().sprite = Blank(digit.ToString("X"));
            prefab.AddComponent<Collider2D>();
            Resources.Add(prefab);
        }
    }

    public static string Title(int buildIndex)
    {
        // An index outside the list gives a placeholder title instead of throwing.
        return buildIndex >= 0 && buildIndex < list.Length ? list[buildIndex].title : "(not in the build list)";
    }

    public static void Build(int buildIndex)
    {
        // Cleared first so that no object of the previous scene counts as a box part; Talk refills
        // it for scenes with a dialogue.
        dialogueBox.Clear();
        if (buildIndex >= 0 && buildIndex < list.Length)
        {
            list[buildIndex].build();
        }
        else
        {
            // An unknown index makes no objects; only the message is printed.
            Console.WriteLine("scene " + buildIndex + " is not in the build list");
        }
    }

    /// <summary>Whether the player sees the object: it is active, and out of a dialogue box that is closed.</summary>
    public static bool Seen(GameObject obj)
    {
        // A box part stays hidden while its animator lacks a true isOpen parameter, and a missing
        // parameter reads as false. So before the dialogue opens, "click naprej" is refused as
        // hidden.
        return obj.activeSelf && !(dialogueBox.TryGetValue(obj, out Animator box) && !box.parameters.GetValueOrDefault("isOpen"));
    }

    static void Menu()
    {
        // Each Button call wires the click to a script method, which Host's click command invokes.
        Zacetek_igre menu = Script<Zacetek_igre>();
        menu.igraj = Button("igraj", menu.LoadNextLevel);
        menu.opis = Button("opis", menu.OpisIgre);
        menu.navodilo = Button("navodilo", menu.NavodiloZaUcitelje);
        menu.transition = Transition();
    }

    static void Instructions()
    {
        Navodila_opis_igre instructions = Script<Navodila_opis_igre>();
        // Both instruction scenes use this builder, so they have the same objects.
        instructions.BackButton = Button("BackButton", instructions.NazajNaMeni);
        instructions.transition = Transition();
    }

    static void FirstOrSecondPlay()
    {
        IgrasPrvic choice = Script<IgrasPrvic>();
        choice.prvic = Button("prvic", choice.PrvicIgram);
        choice.drugic = Button("drugic", choice.DrugicIgram);
        choice.transition = Transition();
    }

    static void Tutorial()
    {
        Tutoriali tutorial = Script<Tutoriali>();
        tutorial.zamenjajSceno = Button("zamenjajSceno", tutorial.LoadNextLevel);
        // Made inactive at once, so Host refuses to click preskoci while it stays so.
        tutorial.preskoci = Hidden(Button("preskoci", tutorial.LoadNextLevel));
        tutorial.videoTutorial = Video("videoTutorial", "tutorial", 30);
        // The scene's player plays on awake.
        tutorial.videoTutorial.Play();
        tutorial.transition = Transition();
    }

    static void Room()
    {
        VsobiNextScene room = Script<VsobiNextScene>();
        room.gumb = Button("gumb", room.LoadNextLevel);
        // The dialogue's naslednjaScena is gumb, and the returned pogovor button fills the
        // script's field.
        room.pogovor = Talk(room.gumb, "Mama", "v sobi");
        room.transition = Transition();
    }

    static void InBakery()
    {
        VPekarniNextScene bakery = Script<VPekarniNextScene>();
        bakery.zamenjavaScene = Button("zamenjavaScene", bakery.LoadNextLevel);
        // Built like the room, with zamenjavaScene as the dialogue's next button.
        bakery.pogovor = Talk(bakery.zamenjavaScene, "Pek", "v pekarni");
        bakery.transition = Transition();
    }

    static void InBookshop()
    {
        VKnjigarni bookshop = Script<VKnjigarni>();
        bookshop.stSrckov = Text("stSrckov");
        bookshop.zamenjavaScene = Button("zamenjavaScene", bookshop.LoadNextLevel);
        bookshop.pogovor = Talk(bookshop.zamenjavaScene, "Knjigarnar", "v knjigarni");
        bookshop.transition = Transition();
    }

    static void InBookshopAgain()
    {
        VKnjigarni_2 bookshop = Script<VKnjigarni_2>();
        bookshop.stSrckov = Text("stSrckov");
        bookshop.zamenjavaScene = Button("zamenjavaScene", bookshop.LoadNextLevel);
        bookshop.pogovor = Talk(bookshop.zamenjavaScene, "Knjigarnar", "spet v knjigarni");
        bookshop.transition = Transition();
    }

    static void BeforePuzzle()
    {
        PredSestavljanko puzzle = Script<PredSestavljanko>();
        puzzle.stSrckov = Text("stSrckov");
        puzzle.zamenjavaScene = Button("zamenjavaScene", puzzle.LoadNextLevel);
        // Before the puzzle, the speaker is again Knjigarnar, with this scene's own place text.
        puzzle.pogovor = Talk(puzzle.zamenjavaScene, "Knjigarnar", "pred sestavljanko");
        puzzle.transition = Transition();
    }

    static void BeforeHouse()
    {
        // Sign makes the script's object and Jernej, so only transition is left to fill.
        Sign<PredHisoNextScene>().transition = Transition();
    }

    static void BeforeBakery()
    {
        PredPekarno bakery = Sign<PredPekarno>();
        // pekarna_obroba is a sprite object at (0, 0) with no box.
        bakery.pekarna_obroba = Sprite("pekarna_obroba");
        bakery.transition = Transition();
    }

    static void BeforeBakeryAgain()
    {
        DrugicPredPekarno bakery = Sign<DrugicPredPekarno>();
        bakery.stSrckov = Text("stSrckov");
        bakery.transition = Transition();
    }

    static void BeforeBookshop()
    {
        PredKnjigarno bookshop = Sign<PredKnjigarno>();
        bookshop.stSrckov = Text("stSrckov");
        bookshop.transition = Transition();
    }

    static void Signposts1()
    {
        Smerokaz1 signposts = Script<Smerokaz1>();
        // Starts with its message text set, unlike the empty Text fields.
        signposts.napacniNapisGasilskiDom = Text("napacniNapisGasilskiDom", "To je pot do gasilskega doma.");
        signposts.transition = Transition();
        // A 4 by 1 box at (-3, 2), tagged with its own name, napis_pekarna.
        Tagged(Sprite("napis_pekarna", -3, 2), 4, 1);
        Tagged(Sprite("napis_gasilski_dom", 3, 2), 4, 1);
    }

    static void Signposts2()
    {
        Smerokaz2 signposts = Script<Smerokaz2>();
        signposts.napacniNapisPekarna = Text("napacniNapisPekarna", "To je pot do pekarne.");
        signposts.stSrckov = Text("stSrckov");
        signposts.transition = Transition();
        Tagged(Sprite("napis_pekarna", -3, 2), 4, 1);
        Tagged(Sprite("napis_knjigarna", 3, 2), 4, 1);
    }

    static void DialogueVideo()
    {
        // One object carries the VideoPlayer, LoadVideoResources and the NextScene script, which
        // gets that player as animacija.
        GameObject player = new GameObject("animacija");
        VideoPlayer video = player.AddComponent<VideoPlayer>();
        player.AddComponent<LoadVideoResources>();
        NextScene scene = player.AddComponent<NextScene>();
        scene.animacija = video;
        scene.zamenjajSceno = Button("zamenjajSceno", scene.LoadNextLevel);
        // pausePlay calls NadaljujVideo; preskoci starts inactive, like the tutorial's.
        scene.pausePlay = Button("pausePlay", scene.NadaljujVideo);
        scene.preskoci = Hidden(Button("preskoci", scene.LoadNextLevel));
        scene.transition = Transition();
        // A walk-up sign and Jernej, with the sign's skripta pointing at the scene script.
        Sign<ChangeSprite>().skripta = scene;
    }

    static void Ending0To4()
    {
        Srcki_0_4 ending = Script<Srcki_0_4>();
        ending.zamenjajSceno = Button("zamenjajSceno", ending.LoadNextLevel);
        ending.pausePlay = Button("pausePlay", ending.NadaljujVideo);
        // The ending's own player with a named clip; unlike the tutorial's, it is not started
        // here.
        ending.animacija = Video("animacija", "srcki_0_4", 42);
        ending.transition = Transition();
    }

    static void Ending5To8()
    {
        Srcki_5_8 ending = Script<Srcki_5_8>();
        ending.zamenjajSceno = Button("zamenjajSceno", ending.LoadNextLevel);
        ending.pausePlay = Button("pausePlay", ending.NadaljujVideo);
        ending.animacija = Video("animacija", "srcki_5_8", 42);
        ending.transition = Transition();
    }

    static void Ending9To12()
    {
        Srcki_9_12 ending = Script<Srcki_9_12>();
        ending.zamenjajSceno = Button("zamenjajSceno", ending.LoadNextLevel);
        ending.pausePlay = Button("pausePlay", ending.NadaljujVideo);
        ending.animacija = Video("animacija", "srcki_9_12", 45);
        ending.transition = Transition();
    }

    static void End()
    {
        KonecIgre end = Script<KonecIgre>();
        end.konec = Button("konec", end.ZapriIgro);
        end.PlayAgainButton = Button("PlayAgainButton", end.RestartFromBeginning);
        end.transition = Transition();
    }

    static void Shelves()
    {
        Pekarna1N shelves = Script<Pekarna1N>();
        shelves.stSrckov = Text("stSrckov");
        shelves.polica1 = Text("polica1");
        shelves.polica2 = Text("polica2");
        shelves.polica3 = Text("polica3");
        // Each basket is a 2 by 2 box with its own tag. Its item comes from a prefab, placed at
        // the same spot as a 1 by 1 box.
        shelves.BasketZero = Tagged(Sprite("BasketZero", -6, 0), 2, 2, "kosara_perece");
        shelves.BasketOne = Tagged(Sprite("BasketOne", -3, 0), 2, 2, "kosara_slaniki");
        shelves.pereca = Tagged(Sprite(PlayerLoop.Prefab("pereca"), -6, 0), 1, 1, "pereca_nicla");
        shelves.slanik = Tagged(Sprite(PlayerLoop.Prefab("slanik"), -3, 0), 1, 1, "slanik_enka");
        // Fifteen slots in three rows of five: slot 7 sits at (4, 4).
        shelves.colliders = Slots(15, 5);
        shelves.check1 = Sprite("check1");
        shelves.check2 = Sprite("check2");
        shelves.check3 = Sprite("check3");
        shelves.x1 = Sprite("x1");
        shelves.x2 = Sprite("x2");
        shelves.x3 = Sprite("x3");
        // The two warnings start with their message text set.
        shelves.opozoriloZasedenost = Text("opozoriloZasedenost", "Zapolni vsa mesta na policah.");
        shelves.opozoriloPravilnost = Text("opozoriloPravilnost", "Nobeno število ni pravilno.");
        shelves.preveri = Button("preveri", shelves.PreveriRezultat);
        shelves.popravi = Button("popravi", shelves.PopraviOdgovore);
        shelves.naslednjaScena = Button("naslednjaScena", shelves.LoadNextLevel);
        shelves.transition = Transition();
    }

    static void Lamps()
    {
        Pekarna2N lamps = Script<Pekarna2N>();
        lamps.stSrckov = Text("stSrckov");
        // One array holding both states is shared by all 18 lamps.
        Sprite[] states = { Blank("on_lucka"), Blank("off_lucka") };
        for (int i = 0; i < 18; i++)
        {
            GameObject lamp = new GameObject("lucka" + i);
            lamp.AddComponent<SpriteRenderer>();
            lamp.AddComponent<NakljucneLucke>().lucka = states;
            // Filled by reflection under the names lucka0 to lucka17.
            Serialize(lamps, "lucka" + i, lamp);
        }
        // Three input fields that Host can type into while they are interactable.
        lamps.pecica1 = Field("pecica1");
        lamps.pecica2 = Field("pecica2");
        lamps.pecica3 = Field("pecica3");
        lamps.check1 = Sprite("check1");
        lamps.check2 = Sprite("check2");
        lamps.check3 = Sprite("check3");
        lamps.x1 = Sprite("x1");
        lamps.x2 = Sprite("x2");
        lamps.x3 = Sprite("x3");
        lamps.opozoriloZasedenost = Text("opozoriloZasedenost", "Vpiši vsa tri števila.");
        lamps.opozoriloPravilnost = Text("opozoriloPravilnost", "Nobeno število ni pravilno.");
        lamps.preveri = Button("preveri", lamps.PreveriRezultat);
        lamps.popravi = Button("popravi", lamps.PopraviOdgovore);
        lamps.naslednjaScena = Button("naslednjaScena", lamps.LoadNextLevel);
        lamps.transition = Transition();
    }

    static void BinaryTyping()
    {
        GameManageHandler typing = Script<GameManageHandler>();
        typing.heartsText = Text("heartsText");
        typing.bookText1 = Text("bookText1");
        typing.bookText2 = Text("bookText2");
        typing.bookText3 = Text("bookText3");
        // Host's type command fills these by name, cut to a positive characterLimit.
        typing.VnosnoPolje1 = Field("VnosnoPolje1");
        typing.VnosnoPolje2 = Field("VnosnoPolje2");
        typing.VnosnoPolje3 = Field("VnosnoPolje3");
        typing.Checkmark1 = Sprite("Checkmark1");
        typing.Checkmark2 = Sprite("Checkmark2");
        typing.Checkmark3 = Sprite("Checkmark3");
        typing.krizec1 = Sprite("krizec1");
        typing.krizec2 = Sprite("krizec2");
        typing.krizec3 = Sprite("krizec3");
        typing.opozoriloZasedenost = Text("opozoriloZasedenost", "Vpiši vsa tri števila.");
        typing.opozoriloPravilnost = Text("opozoriloPravilnost", "Nobeno število ni pravilno.");
        // Here preveri calls PreveriPravilnost, not PreveriRezultat as in the other puzzles.
        typing.preveri = Button("preveri", typing.PreveriPravilnost);
        typing.popravi = Button("popravi", typing.PopraviOdgovore);
        typing.naslednjaScena = Button("naslednjaScena", typing.LoadNextLevel);
        typing.transition = Transition();
    }

    static void HexTiles()
    {
        DragDropManagerHandler tiles = Script<DragDropManagerHandler>();
        tiles.heartsText = Text("heartsText");
        tiles.bookText1 = Text("bookText1");
        tiles.bookText2 = Text("bookText2");
        tiles.bookText3 = Text("bookText3");
        // Twelve slots in rows of four, and all 16 hex tiles, tagged basic.
        tiles.colliders = Slots(12, 4);
        tiles.dragItems = Tiles(16, "basic");
        tiles.Checkmark1 = Sprite("Checkmark1");
        tiles.Checkmark2 = Sprite("Checkmark2");
        tiles.Checkmark3 = Sprite("Checkmark3");
        tiles.krizec1 = Sprite("krizec1");
        tiles.krizec2 = Sprite("krizec2");
        tiles.krizec3 = Sprite("krizec3");
        tiles.opozoriloZasedenost = Text("opozoriloZasedenost", "Zapolni vsa mesta.");
        tiles.opozoriloPravilnost = Text("opozoriloPravilnost", "Nobeno število ni pravilno.");
        tiles.preveri = Button("preveri", tiles.PreveriRezultat);
        tiles.popravi = Button("popravi", tiles.PopraviOdgovore);
        tiles.naslednjaScena = Button("naslednjaScena", tiles.LoadNextLevel);
        tiles.transition = Transition();
    }

    static void Puzzle()
    {
        Sestavljanka puzzle = Script<Sestavljanka>();
        puzzle.stSrckov = Text("stSrckov");
        // Twelve slots in rows of four, as in the hex tiles scene.
        puzzle.colliders = Slots(12, 4);
        // Twelve tiles tagged number, handed over as a List through reflection.
        Serialize(puzzle, "dragItems", Tiles(12, "number").ToList());
        puzzle.jernej_vesel = Sprite("jernej_vesel");
        puzzle.jernej_zalosten = Sprite("jernej_zalosten");
        // This puzzle has no popravi button; preveri calls PreveriSestavljanko.
        puzzle.preveri = Button("preveri", puzzle.PreveriSestavljanko);
        puzzle.naslednjaScena = Button("naslednjaScena", puzzle.LoadNextLevel);
        puzzle.transition = Transition();
    }

    static void Phone()
    {
        PretvoriTelefonskoStevilko phone = Script<PretvoriTelefonskoStevilko>();
        phone.stSrckov = Text("stSrckov");
        // Four input fields, each with its own check and cross sprite below.
        phone.PrviDel = Field("PrviDel");
        phone.DrugiDel = Field("DrugiDel");
        phone.TretjiDel = Field("TretjiDel");
        phone.CetrtiDel = Field("CetrtiDel");
        phone.kljukica1 = Sprite("kljukica1");
        phone.kljukica2 = Sprite("kljukica2");
        phone.kljukica3 = Sprite("kljukica3");
        phone.kljukica4 = Sprite("kljukica4");
        phone.krizec1 = Sprite("krizec1");
        phone.krizec2 = Sprite("krizec2");
        phone.krizec3 = Sprite("krizec3");
        phone.krizec4 = Sprite("krizec4");
        // This field and poklici hold the GameObject, not the Button.
        phone.preveri = Button("preveri", phone.Preveri).gameObject;
        // navodilo starts with its message; besedilo and napacnaTelefonska start empty.
        phone.navodilo = Text("navodilo", "Vtipkaj telefonsko številko in pokliči.");
        phone.besedilo = Text("besedilo");
        phone.napacnaTelefonska = Text("napacnaTelefonska");
        for (int key = 0; key < 11; key++)
        {
            // A keypad of three columns: key % 3 picks the column and key / 3 the row. So key 4
            // sits at (12, 4), and the delete key, 10, sits at (12, 0).
            Tagged(Sprite(key < 10 ? "stevilka" + key : "delete", 10 + 2 * (key % 3), 6 - 2 * (key / 3)), 1, 1);
        }
        phone.poklici = Button("poklici", phone.Poklici).gameObject;
        phone.tipka = new GameObject("tipka").AddComponent<AudioSource>();
        phone.transition = Transition();
    }

    /// <summary>The dialogue: pogovor with its DialogueTrigger, and the DialogManager with its box, whose continue button is naprej.</summary>
    static Button Talk(Button next, string speaker, string place)
    {
        DialogManager manager = Script<DialogManager>();
        // The box's animator lives on its own object, which also counts as a box part.
        manager.animator = new GameObject("animator").AddComponent<Animator>();
        manager.nameText = Text("nameText");
        manager.dialogueText = Text("dialogueText");
        // Every part maps to the same animator, so Seen hides them all until that animator's
        // isOpen is true.
        foreach (Component part in new Component[] { manager.animator, manager.nameText, manager.dialogueText, Button("naprej", manager.DisplayNextSentence) })
        {
            dialogueBox[part.gameObject] = manager.animator;
        }
        manager.naslednjaScena = next;
        // Made with no listener; the trigger's TriggerDialog is added below, once the trigger
        // exists.
        manager.StartButton = Button("pogovor", null);
        DialogueTrigger trigger = manager.StartButton.gameObject.AddComponent<DialogueTrigger>();
        trigger.dialogue = new Dialogue
        {
            dialog_name = place,
            sentences = Enumerable.Range(1, 3).Select(line => new DialogTwo { name = line == 2 ? "Jernej" : speaker, sentence = "Pogovor " + place + ", " + line + ". vrstica." }).ToArray(),
        };
        // TriggerDialog runs when Host clicks pogovor.
        manager.StartButton.onClick.AddListener(trigger.TriggerDialog);
        return manager.StartButton;
    }

    /// <summary>A walk-up sign at (5, 0) with its trigger, and Jernej at (0, 0).</summary>
    static T Sign<T>() where T : MonoBehaviour
    {
        T sign = Script<T>();
        sign.transform.position = new Vector3(5, 0, 0);
        // A renderer with no sprite, so Screen lists no sprite name for the sign.
        sign.gameObject.AddComponent<SpriteRenderer>();
        // A 2 by 2 trigger box tagged with the script's type name. Jernej is 1 unit wide, so
        // IsTouching needs a gap in x under 1.5, and he touches the sign once he is past x = 3.5.
        Tagged(sign.gameObject, 2, 2).GetComponent<Collider2D>().isTrigger = true;
        // Jernej's 1 by 2 box is tagged Player and carries hojaJernej with its body and animator.
        GameObject jernej = Tagged(Sprite("Jernej"), 1, 2, "Player");
        hojaJernej walk = jernej.AddComponent<hojaJernej>();
        walk.rb2d = jernej.AddComponent<Rigidbody2D>();
        walk.anim = jernej.AddComponent<Animator>();
        return sign;
    }

    /// <summary>Slots named colliders0.., in rows two units apart.</summary>
    static Collider2D[] Slots(int count, int perRow)
    {
        // Each slot is named collidersN and tagged with that name, shows a sprite named mesto, and
        // has a 1 by 1 box. With four per row, slot 5 is at (2, 4).
        return Enumerable.Range(0, count).Select(i => Tagged(Sprite(new GameObject("colliders" + i), 2 * (i % perRow), 6 - 2 * (i / perRow), "mesto"), 1, 1).GetComponent<Collider2D>()).ToArray();
    }

    /// <summary>Tiles named dragItems0.. (the index as a hex digit), in a row below the slots.</summary>
    static GameObject[] Tiles(int count, string tag)
    {
        // Tile i sits at (2i, -4), with a sprite named by its hex digit and the given tag: tile 11
        // is dragItemsB at (22, -4).
        return Enumerable.Range(0, count).Select(i => Tagged(Sprite(new GameObject("dragItems" + i.ToString("X")), 2 * i, -4, i.ToString("X")), 1, 1, tag)).ToArray();
    }

    static T Script<T>() where T : MonoBehaviour
    {
        // The object takes the type's name, so Script<DialogManager> makes an object named
        // DialogManager.
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>Fills a field as the scene file would, private serialized ones too.</summary>
    static void Serialize(object script, string field, object value)
    {
        // Searches public and non-public instance fields. An unknown name makes GetField return
        // null, and the call then throws.
        script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
    }

    static Animator Transition()
    {
        // Each call makes a new object named transition, whose animator fills the script's
        // transition field.
        return new GameObject("transition").AddComponent<Animator>();
    }

    static Text Text(string name, string text = "")
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Button(string name, UnityAction click)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        // A null action adds no listener, as Talk needs for pogovor.
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    static T Hidden<T>(T component) where T : Component
    {
        // Only deactivated: the object stays in the scene, and Seen hides it.
        component.gameObject.SetActive(false);
        return component;
    }

    static InputField Field(string name)
    {
        return new GameObject(name).AddComponent<InputField>();
    }

    static VideoPlayer Video(string name, string clip, double length)
    {
        VideoPlayer video = new GameObject(name).AddComponent<VideoPlayer>();
        video.clip = new VideoClip(clip, length);
        return video;
    }

    static Sprite Blank(string name)
    {
        // A sprite that carries only a name; Screen prints that name.
        return new Sprite { name = name };
    }

    static GameObject Sprite(string name, float x = 0, float y = 0)
    {
        // The sprite is named after the object.
        return Sprite(new GameObject(name), x, y, name);
    }

    static GameObject Sprite(GameObject obj, float x, float y, string sprite = null)
    {
        obj.transform.position = new Vector3(x, y, 0);
        // A null sprite name falls back to the object's name.
        obj.AddComponent<SpriteRenderer>().sprite = Blank(sprite ?? obj.name);
        return obj;
    }

    /// <summary>Gives the object a box collider of that size, and a tag (its own name unless one is given).</summary>
    static GameObject Tagged(GameObject obj, float width, float height, string tag = null)
    {
        // Tag and box are set on the given object, which is returned so that calls can nest.
        obj.tag = tag ?? obj.name;
        obj.AddComponent<Collider2D>().size = new Vector2(width, height);
        return obj;
    }
}

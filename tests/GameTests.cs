using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameManager game => GameManager.Instance;

    /// <summary>Starts a new run at the scene, plays the commands as the start does, returns what was printed.</summary>
    static string play(string scene, params string[] commands)
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Engine.prefs.Clear();
        Cursor.visible = true;
        return then(() => Engine.open(scene), commands);
    }

    static string then(Action before, params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        before();
        foreach (var command in commands) Commands.run(command);
        Assert.DoesNotContain("error", output.ToString());
        return output.ToString();
    }

    static string more(params string[] commands) => then(() => { }, commands);

    static GameObject find(string name) => Engine.find(name);
    static T get<T>(string name) => find(name).GetComponent<T>();
    static float x(string name) => find(name).transform.localPosition.x;
    static float y(string name) => find(name).transform.localPosition.y;

    [Fact]
    public void loading_grows_the_bar_then_opens_the_named_scene()
    {
        play("Loading", "wait 0.1");
        game.name = "Spa";
        more("wait 4.2");
        Assert.Equal(1.2f, find("Bar2").transform.localScale.x, 3);
        Assert.Equal("Loading", Engine.scene);
        Assert.Contains("scene Scene6 opened (index 8)", more("wait 0.3"));

        play("Loading", "wait 0.1");
        game.name = "Nowhere";
        more("wait 6");
        Assert.Equal("Loading", Engine.scene);
    }

    [Fact]
    public void selection_unlocks_only_the_activities_earned()
    {
        play("Loading");
        Engine.prefs["makeup"] = 1;
        more("load Selection", "wait 0.1");
        Assert.True(get<tk2dButton>("Makeup").enabled);
        Assert.False(get<SpriteRenderer>("lock_1").enabled);
        Assert.False(get<tk2dButton>("Pedicure").enabled);
        Assert.True(get<SpriteRenderer>("lock_2").enabled);
        Assert.False(get<tk2dButton>("Manecure").enabled);
        Assert.True(get<tk2dButton>("Spa").enabled);
    }

    [Fact]
    public void choosing_an_activity_zooms_its_tile_and_opens_it_through_loading()
    {
        var said = play("Selection", "call Selection for_pedicure", "wait 0.6");
        Assert.Contains("zoom: sound plays", said);
        Assert.Contains("ad: interstitial asked for at ads", said);
        Assert.Equal(0.0737f, x("Pedicure"), 3);
        Assert.True(find("Pedicure").transform.localScale.x > 1);
        Assert.True(y("Spa") < 1.5f && y("Spa") > -9.59f);
        Assert.Contains("scene Loading opened", more("wait 0.5"));
        Assert.Equal("Pedicure", game.name);
        Assert.Contains("scene Scene1 opened", more("wait 4.6"));
    }

    [Fact]
    public void escape_leaves_selection_for_the_main_menu()
    {
        play("Selection", "key Escape", "wait 4.6");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void pause_menu_slides_out_and_back_and_its_buttons_work_only_while_open()
    {
        play("Scene4", "click PauseBtn", "wait 0.5");
        Assert.Equal(-2.31f, y("rate"), 3);
        Assert.Equal(-3.07f, y("close"), 3);
        Assert.Equal(0.86f, x("home"), 3);
        Assert.Equal(1.642f, x("fb"), 3);
        Assert.True(get<BoxCollider>("restart").enabled);

        more("click close", "wait 0.5");
        foreach (var name in new[] { "rate", "back", "home", "restart", "close", "fb" })
        {
            Assert.Equal(find("PauseBtn").transform.position.ToString(), find(name).transform.position.ToString());
            Assert.False(get<BoxCollider>(name).enabled);
        }
        Assert.Equal("", more("click rate", "click home", "wait 1"));

        more("set PauseMenu Right true", "click PauseBtn", "wait 0.5");
        Assert.Equal(-0.86f, x("home"), 3);
        Assert.Equal(-1.642f, x("fb"), 3);
        Assert.Equal(-1.53f, y("back"), 3);
    }

    [Fact]
    public void home_and_back_clear_the_choices_and_leave_through_loading()
    {
        play("Scene4", "call SceneFour count_polish 3", "click PauseBtn", "click home");
        game.foot_count = 2;
        game.foot_sticker[6] = 4;
        var said = more("wait 0.5");
        Assert.Contains("scene Loading opened", said);
        Assert.Contains("ad: interstitial asked for", said);
        Assert.Equal("MainMenu", game.name);
        Assert.Equal(0, game.hand_count + game.foot_count + game.hand_polish[1] + game.foot_sticker[6]);

        play("Scene2", "click PauseBtn", "click back", "wait 0.5");
        Assert.Equal("Selection", game.name);
        Assert.Equal("Loading", Engine.scene);
    }

    [Fact]
    public void restart_reopens_the_scene_with_the_same_slot()
    {
        Assert.Contains("scene Scene4 opened", play("Scene4", "click PauseBtn", "click restart", "wait 0.6").Split("Scene4 opened", 2)[1]);
        Assert.Equal(1, game.hand_count);

        play("Scene2");
        game.foot_count = 3;
        more("click PauseBtn", "click restart", "wait 0.6");
        Assert.Equal(2, game.foot_count);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void rate_and_fb_open_their_pages()
    {
        var said = play("Scene7", "click PauseBtn", "click rate", "wait 0.4");
        Assert.DoesNotContain("open URL", said);
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=APP_PACKAGE_ID", more("wait 0.1"));
        Assert.Contains("open URL https://www.facebook.com/betaapps/", more("click fb"));
        Assert.Contains("open URL https://www.facebook.com/gammaapps/", more("set PauseMenu currentAccount RenreVik", "call PauseMenu account_links", "click fb"));
    }

    [Fact]
    public void waxing_follows_the_pointer_and_three_flicks_open_the_foot_nails()
    {
        play("Scene1", "wait 0.1");
        Engine.target = find("Wax");
        Engine.pressed = true;
        Engine.frame();
        Engine.pointer = new Vector3(1, 2);
        Engine.frame();
        Assert.False(Cursor.visible);
        Assert.Equal("(1, 2, 0)", find("Wax").transform.position.ToString());
        Engine.pressed = false;
        Engine.frame();
        Assert.True(Cursor.visible);

        more("call SceneOne add_drag_for_feet");
        Assert.Null(get<drag_for>("Wax"));
        Assert.Null(get<BoxCollider>("Wax"));
        more("wait 0.2");
        Assert.NotNull(get<drag_for_feet>("Wax"));
        Assert.NotNull(get<BoxCollider>("Wax"));

        var said = more("call SceneOne wax_flick", "wait 1.2");
        Assert.Contains("Ripping_Off: sound plays\nOouch: sound plays in 0.3 s", said);
        Assert.Equal(0, find("Wax_Gel").transform.localScale.x);
        Assert.Equal(1, find("Wax_Gell").transform.localScale.x);
        Assert.Equal(0, find("Hairs").transform.localScale.x);
        Assert.Equal("(9.5, -2.75, 0)", find("Wax").transform.position.ToString());

        said = more("call SceneOne wax_flick_mini", "wait 1.2");
        Assert.Equal(1, find("Wax_Gel_Mini1").transform.localScale.x);
        Assert.Equal("(9.5, -2.75, 0)", find("Wax").transform.position.ToString());
        Assert.DoesNotContain("Ready", said);
        Assert.False(get<BoxCollider>("Button").enabled);
        said = more("call SceneOne wax_flick", "wait 1");
        Assert.Equal(2, said.Split("Ready: particles play").Length);
        Assert.Contains("Point: particles play", said);
        Assert.True(get<BoxCollider>("Button").enabled);

        Assert.Contains("scene Scene2 opened", more("call SceneOne btn", "wait 4.6"));
    }

    [Fact]
    public void escape_clears_the_choices_and_opens_selection()
    {
        foreach (var scene in new[] { "Scene1", "Scene4" })
        {
            play(scene, "wait 0.1");
            game.hand_count = 6;
            game.hand_sticker[6] = 2;
            game.foot_paint[0] = 3;
            more("key Escape", "wait 4.6");
            Assert.Equal("Selection", Engine.scene);
            Assert.Equal(0, game.hand_count + game.hand_sticker[6] + game.foot_paint[0]);
        }
    }

    [Fact]
    public void nail_art_keeps_each_hand_choices_in_its_slot_and_masks_the_polish()
    {
        play("Scene4", "wait 0.5");
        Assert.Equal(1, game.hand_count);
        var panel = get<ScrollRect>("Polish_Panel").horizontalNormalizedPosition;
        Assert.True(panel > 0 && panel < 1);
        more("wait 1");
        Assert.Equal(0, get<ScrollRect>("Main_Panel").verticalNormalizedPosition);

        more("call SceneFour count_paint 4", "call SceneFour count_sticker 5", "call SceneFour polish_change 2", "call SceneFour count_polish 2");
        Assert.Equal(new[] { 2, 0, 0 }, new[] { game.hand_polish[1], game.hand_paint[1], game.hand_sticker[1] });
        Assert.Equal("polish2", get<SpriteRenderer>("Polish").sprite.name);
        Assert.Null(get<SpriteRenderer>("Sticker").sprite);
        Assert.True(find("mask2").activeInHierarchy);

        more("hold 0.1 -0.1");
        Assert.False(find("mask2").activeInHierarchy);
        Assert.True(find("mask1").activeInHierarchy);

        find("P").SetActive(false);
        more("call SceneFour stickers_change 3");
        Assert.Equal("stickers3", get<SpriteRenderer>("Sticker1").sprite.name);
        Assert.False(find("Masks").activeSelf);
        more("call SceneFour polish_change 1");
        Assert.False(find("P").activeSelf);
        Assert.True(find("Masks").activeSelf);

        var said = more("call SceneFour background_change 3", "wait 0.4");
        Assert.Contains("Background_wave: sound plays", said);
        Assert.DoesNotContain("Star_pr1", said);
        Assert.Contains("Star_pr1: particles play", more("wait 0.1"));
        Assert.Equal("background3", get<SpriteRenderer>("Background").sprite.name);

        said = more("call SceneFour for_check_1", "call SceneFour for_check_3", "wait 0.1");
        Assert.Equal(2, said.Split("stardd: particles play").Length);

        for (int hand = 2; hand <= 6; hand++) more("load Scene4", "wait 0.1");
        more("call SceneFour count_sticker 7");
        Assert.Equal(7, game.hand_sticker[6]);
        Assert.Contains("scene Scene8 opened", more("call SceneFour btn", "wait 5.1"));
    }

    [Fact]
    public void makeup_puts_the_choices_on_the_face_and_unlocks_the_pedicure()
    {
        var said = play("Scene5", "call SceneFive with_shades 2", "call SceneFive lipstick_change 5", "call SceneFive base_change 1",
            "call SceneFive shades_change 3", "call SceneFive orange", "call SceneFive wooch_sound", "wait 0.6", "call SceneFive Lens_scroll", "wait 1.4");
        Assert.Equal("shade2 shade3", get<SpriteRenderer>("eyes1").sprite.name + " " + get<SpriteRenderer>("eyes2").sprite.name);
        Assert.Equal("lips_stick5", get<SpriteRenderer>("Lips").sprite.name);
        Assert.Equal("base_color1", get<SpriteRenderer>("Base_L").sprite.name);
        Assert.Equal("shades3", get<SpriteRenderer>("Eyeshades_L").sprite.name);
        Assert.Equal(1, find("Eyelashes").transform.localScale.x);
        Assert.Contains("Circle_orange: particles play", said);
        Assert.Contains("wooch: sound plays", said);
        Assert.Equal(0, get<ScrollRect>("Lipstrick_Panel").horizontalNormalizedPosition);
        Assert.Equal(0, get<ScrollRect>("Lens_Panel").horizontalNormalizedPosition);

        said = more("call SceneFive for_check_1", "call SceneFive for_check_2", "call SceneFive for_check_3");
        Assert.DoesNotContain("Ready", said);
        said = more("call SceneFive for_check_4", "wait 0.5");
        Assert.Equal(2, said.Split("Ready: particles play").Length);

        more("call SceneFive btn", "wait 0.4");
        Assert.Equal(0, PlayerPrefs.GetInt("foot"));
        more("wait 4.7");
        Assert.Equal(1, PlayerPrefs.GetInt("foot"));
        Assert.Equal("Selection", Engine.scene);
        Assert.True(get<tk2dButton>("Pedicure").enabled);
    }

    [Fact]
    public void hair_removal_bobs_the_remover_over_each_pass()
    {
        var said = play("Scene6", "call SceneSix animation1", "wait 0.8");
        Assert.Null(get<drag_for_facewash>("Hair_remover"));
        Assert.Contains("Cutting_wave: sound plays", said);
        Assert.False(get<MeshRenderer>("Extra_hair4").enabled);
        Assert.True(get<MeshRenderer>("Extra_hair5").enabled);
        Assert.Equal(0.42f, x("Hair_remover"), 3);
        Assert.True(y("Hair_remover") < -1.14f && y("Hair_remover") > -1.35f);

        said = more("wait 2.3");
        Assert.Contains("Cutting_wave: sound stops", said);
        Assert.False(get<iTween>("Hair_remover").enabled);
        Assert.NotNull(get<drag_for_facewash>("Hair_remover"));
        Assert.Equal("(-0.51, -3.89, 0)", find("Hair_remover").transform.position.ToString());
        var six = get<SceneSix>("SceneSix");
        Assert.False(six.hair_1);
        Assert.True(six.hair_2);

        more("call SceneSix animation2", "wait 1");
        Assert.True(get<iTween>("Hair_remover").enabled);
        Assert.False(get<MeshRenderer>("Extra_hair8").enabled);
        more("wait 2.1");
        Assert.Null(get<drag_for_facewash>("Hair_remover"));
        Assert.True(six.check_2);
        Assert.False(six.hair_2);
    }

    [Fact]
    public void towel_gives_the_pimple_remover_a_drag_until_the_pimples_are_done()
    {
        play("Scene6", "call SceneSix towel", "wait 0.5");
        Assert.Null(get<drag_for_facewash>("Towel"));
        Assert.NotNull(get<drag_for_facewash>("Pimple_remover"));
        Assert.True(get<MeshRenderer>("Eyes").enabled);
        Assert.False(get<MeshRenderer>("Eyes_copy").enabled);
        Assert.Equal(4.846f, x("Towel"), 3);

        more("set SceneSix pimple_check1 true", "set SceneSix pimple_check2 true", "set SceneSix pimple_check3 true", "call SceneSix towel");
        Assert.Null(get<drag_for_facewash>("Pimple_remover"));
        Assert.True(get<SceneSix>("SceneSix").check_3);
    }

    [Fact]
    public void plucking_on_the_plate_finishes_when_all_five_are_done()
    {
        var said = play("Scene6", "trigger Plate Tuser");
        Assert.Contains("Tuser: sprite tuser1", said);
        Assert.False(get<MeshRenderer>("Eyebrows").enabled);
        Assert.True(get<MeshRenderer>("Plate_item1").enabled);
        Assert.NotNull(get<drag_for_facewash>("Tuser"));
        more("wait 1.9");
        Assert.True(get<MeshRenderer>("Plate_item1").enabled);
        more("wait 0.2");
        Assert.False(get<MeshRenderer>("Plate_item1").enabled);
        Assert.Equal(8.85f, x("Plate"), 3);

        Assert.Equal("", more("trigger Plate Towel"));
        foreach (var p in new[] { "p1", "p2", "p3", "p4", "p5" }) more("set SceneSix " + p + " true");
        said = more("drag Tuser 6 -2", "trigger Plate Tuser", "trigger Plate Tuser");
        Assert.True(get<SceneSix>("SceneSix").check_1);
        Assert.Null(get<drag_for_facewash>("Tuser"));
        Assert.Equal(-2.072531f, x("Tuser"), 3);
        Assert.Equal(2, said.Split("wow: sound plays").Length);
        Assert.Contains("Clear: particles play", said);
    }

    [Fact]
    public void spa_finish_unlocks_the_makeup()
    {
        play("Scene6", "call SceneSix for_check_1", "call SceneSix for_check_2", "call SceneSix for_check_3");
        var said = more("call SceneSix for_check_4", "wait 0.2");
        Assert.Equal(2, said.Split("stardd: particles play").Length);
        more("call SceneSix btn", "wait 5.1");
        Assert.Equal(1, PlayerPrefs.GetInt("makeup"));
        Assert.True(get<tk2dButton>("Makeup").enabled);
        Assert.False(get<SpriteRenderer>("lock_1").enabled);

        play("Scene6", "key Escape", "wait 4.6");
        Assert.Equal("Selection", Engine.scene);
    }
}

/*
 * Tests the level scene "edys 5" that host.level builds. Each test opens a level with level(n), as
 * leveltext shows, drives it with host command lines through run, and checks objects by name,
 * their texts and the stored PlayerPrefs. The timings rely on the host's wait running 50 frames a
 * second.
 */
using UnityEngine;
using Xunit;

public class level : play
{
    /// <summary>
    /// Looked up anew on each use because every level load makes new objects.
    /// </summary>
    static gamecntroler game { get { return component<gamecntroler>(); } }
    static timeManager clock { get { return component<timeManager>(); } }

    [Fact]
    public void a_level_starts_with_its_setup_and_intro_then_plays()
    {
        level(6);
        Assert.Equal("6", text("leveltext"));
        Assert.Equal(-13.31619f, find("Main_player").transform.position.x);
        Assert.True(shown("friendlyAnimal3") && shown("dialoguebox") && !shown("levelsdata5") && !shown("pausebtn"));
        Assert.True(find("weapons6").GetComponent<WeaponBehavior>().haveWeapon);
        Assert.Equal(10, find("weapons1").GetComponent<WeaponBehavior>().ammo);
        Assert.Equal(90f, clock.ThirdStarTime);
        Assert.Equal(2, Constant.GetInstance.state);
        // "wait 1" is 50 frames of 0.02 s, so the clock shows one second.
        run("tap startGame", "wait 1");
        Assert.True(!shown("dialoguebox") && shown("levelsdata5") && shown("pausebtn") && shown("timerdialog"));
        Assert.Equal("00:01", text("timer"));
    }

    [Fact]
    public void the_clock_counts_and_stars_fall_at_the_star_times()
    {
        level(1);
        // These checks bracket level 1's star times: three stars at 59 s, two at 65 s and one at
        // 75 s.
        run("tap startGame", "wait 59");
        Assert.Equal("00:59", text("timer"));
        Assert.Equal(3, clock.star);
        run("wait 6");
        Assert.Equal("01:05", text("timer"));
        Assert.Equal(2, clock.star);
        run("wait 10");
        Assert.Equal(1, clock.star);
    }

    [Fact]
    public void enemies_left_and_the_weapon_in_use_are_tracked()
    {
        level(1);
        run("tap startGame");
        Assert.Equal("3", text("EnemyText"));
        // enemy0_1 is one of the three children that host.level puts under destructible0, so the
        // count drops from 3 to 2 within the frame after the command.
        run("kill enemy0_1");
        Assert.Equal("2", text("EnemyText"));
        Assert.Equal(0, game.ActiveWeapon);
        // The weapon is switched by hand here; 0.1 s gives the controller five frames to notice.
        find("weapons0").SetActive(false);
        find("weapons4").SetActive(true);
        run("wait 0.1");
        Assert.Equal(4, game.ActiveWeapon);
    }

    [Fact]
    public void pause_freezes_once_and_resume_restores()
    {
        level(1);
        run("tap startGame", "tap btnpause");
        Assert.True(shown("pausedialog") && !shown("levelsdata0") && !shown("pausebtn"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, Constant.GetInstance.state);
        string paused = text("timer");
        // The dialog is hidden by hand so that a second pause tap can be seen to do nothing: the
        // dialog stays hidden and the timer stays put.
        find("pausedialog").SetActive(false);
        run("tap btnpause", "wait 1");
        Assert.False(shown("pausedialog"));
        Assert.Equal(paused, text("timer"));
        run("tap resume_game", "wait 1");
        Assert.True(shown("levelsdata0") && shown("pausebtn"));
        Assert.NotEqual(paused, text("timer"));
    }

    [Fact]
    public void main_menu_button_returns_to_the_menu()
    {
        level(1);
        // Ten frames are not enough for the menu to load but fifteen are, so the return comes
        // between 0.2 and 0.3 s after the tap.
        run("tap btnmainmenu", "wait 0.2");
        Assert.Equal("edys 5", Engine.scene);
        run("wait 0.1");
        Assert.Equal("Main_Menu", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("levelConditions"));
    }

    [Fact]
    public void next_replay_and_skip_move_between_levels()
    {
        level(1);
        run("tap next_level");
        Assert.Equal("2", text("leveltext"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        // timeScale is zeroed first so that the check below shows replay setting it back to 1.
        Time.timeScale = 0;
        run("tap replay_game");
        Assert.Equal("2", text("leveltext"));
        Assert.Equal(1, Time.timeScale);
        // With level 2 reached, skipping from level 2 stores 3.
        PlayerPrefs.SetInt("Level", 2);
        run("tap skip_level");
        Assert.Equal("3", text("leveltext"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void an_empty_health_bar_ends_the_game_and_its_buttons_still_work()
    {
        level(1);
        // Because timeScale stays at 1, the game over dialog's buttons still run, as the main menu
        // load below shows.
        run("tap startGame", "health 0");
        Assert.True(shown("gameoverdialog") && !shown("levelsdata0"));
        Assert.True(AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        run("tap btnmainmenu", "wait 0.3");
        Assert.Equal("Main_Menu", Engine.scene);
    }

    [Fact]
    public void no_enemy_left_completes_the_level_and_unlocks_the_next()
    {
        level(1);
        run("tap startGame", "kill destructible0");
        Assert.Equal("0", text("EnemyText"));
        Assert.True(shown("levlecompletedialog") && !shown("levleallgamecomplet") && !shown("pausebtn"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // Level 30 is the last, so clearing it shows the all-complete dialog instead of the usual
        // one.
        level(30);
        run("tap startGame", "kill destructible29");
        Assert.True(shown("levleallgamecomplet") && !shown("levlecompletedialog"));
    }

    [Fact]
    public void replaying_an_earlier_level_unlocks_nothing()
    {
        // A stored Level of 3 is left alone by finishing and by skipping level 1.
        level(1, reached: 3);
        run("tap startGame", "kill destructible0");
        Assert.True(shown("levlecompletedialog"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        run("tap skip_level");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void past_the_last_star_time_the_time_is_over()
    {
        level(1);
        // Nothing shows at exactly 90 s; the extra 0.5 s passes the last star time.
        run("tap startGame", "wait 90");
        Assert.False(shown("timeoverdialog"));
        run("wait 0.5");
        Assert.True(shown("timeoverdialog") && !shown("levelsdata0"));
        Assert.Equal(0, clock.star);
        Assert.Equal(0, Time.timeScale);
        run("tap replay_game");
        Assert.Equal("1", text("leveltext"));
        Assert.True(shown("dialoguebox") && !shown("timeoverdialog"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void no_connection_shows_no_video_for_two_seconds()
    {
        level(1);
        // With no connection, novideo shows and then hides again within two seconds.
        run("tap startGame", "tap watchad", "wait 0.1");
        Assert.True(shown("novideo"));
        run("wait 2");
        Assert.False(shown("novideo"));
    }

    [Fact]
    public void a_player_in_the_landslide_zone_brings_the_rocks_and_shakes_the_camera()
    {
        level(1);
        Vector3 before = find("rcccam").transform.position;
        // An untagged collider shakes the camera but leaves the rocks hidden; only the Player tag
        // brings them.
        run("touch landsliding Untagged");
        Assert.False(shown("landslidingrocks"));
        Assert.NotEqual(before, find("rcccam").transform.position);
        run("touch landsliding Player");
        Assert.True(shown("landslidingrocks"));
        // The camera shakes around where it started and does not drift off.
        for (int i = 0; i < 20; i++)
        {
            run("touch landsliding Player");
            Vector3 p = find("rcccam").transform.position;
            // This is the squared distance from the start, so the camera stays within 1 unit of
            // it.
            Assert.InRange((p.x - before.x) * (p.x - before.x) + (p.y - before.y) * (p.y - before.y) + (p.z - before.z) * (p.z - before.z), 0, 1);
        }
    }
}

/*
 * Tests the three menu scenes, Main_Menu, level selection and Loading, through host command lines.
 * It covers loading screens that end on a timer, sound toggling, paging between level groups,
 * settings, the exit dialog and starting levels. begin loads a scene, Main_Menu unless one is
 * named, and reached sets how far the player got, which decides which lock images show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menus : play
{
    [Fact]
    public void main_menu_loads_then_shows_the_menu()
    {
        // Reaching level 3 hides only the lock images for levels 1 to 3. Index 2 is level 3, so
        // locksimg3, for level 4, stays shown.
        begin(reached: 3);
        Assert.True(shown("loadinitems") && shown("camer1") && !shown("camera2") && !shown("menuitems"));
        Assert.Equal(1, Constant.GetInstance.state);
        Assert.False(shown("locksimg2"));
        Assert.True(shown("locksimg3"));
        // The loading screen ends between 3.4 and 3.6 s after the scene loads.
        run("wait 3.4");
        Assert.True(shown("loadinitems"));
        run("wait 0.2");
        Assert.True(!shown("loadinitems") && !shown("camer1") && shown("camera2") && shown("menuitems"));
        Assert.Equal(0, Constant.GetInstance.state);
    }

    [Fact]
    public void sound_toggle_stores_and_applies()
    {
        begin();
        // sound stores 1 for off and 2 for on; 0, meaning nothing stored, is neither.
        run("tap ToggleSound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundclose", find("soundbtnis").GetComponent<Button>().image.overrideSprite.name);
        Assert.True(AudioListener.pause);
        run("tap ToggleSound");
        Assert.Equal(2, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundopn", find("soundbtnis").GetComponent<Button>().image.overrideSprite.name);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void a_stored_sound_setting_is_applied_at_start_and_no_setting_changes_nothing()
    {
        begin();
        PlayerPrefs.SetInt("sound", 1);
        // host.start rebuilds the scene, so the stored setting is applied at start.
        // AudioListener.pause is static, so with sound 0 it keeps the value left by the earlier
        // start.
        host.start("Main_Menu");
        Assert.True(AudioListener.pause);
        PlayerPrefs.SetInt("sound", 0);
        host.start("Main_Menu");
        Assert.True(AudioListener.pause);
        Assert.Null(find("soundbtnis").GetComponent<Image>().overrideSprite);
    }

    [Fact]
    public void play_opens_the_level_selection()
    {
        begin();
        // Waits past the loading screen before tapping play.
        run("wait 4", "tap btnplay");
        Assert.Equal("level selection", Engine.scene);
    }

    [Fact]
    public void main_menu_pages_between_level_groups()
    {
        begin();
        run("wait 4", "tap nextbtnis", "wait 0.1");
        Assert.True(shown("secondlvl16") && shown("previoulvlare") && shown("level16camera") && !shown("firstlvl8") && !shown("level1camera"));
        run("tap previousbtnis", "wait 0.1");
        Assert.True(shown("firstlvl8") && shown("nextlvlsare") && shown("backbtnis") && !shown("secondlvl16") && !shown("menuitems") && !shown("camera2"));
        // The menu comes back between 1.4 and 1.6 s after back is tapped, at its full scale.
        run("tap backbtnmainmenu", "wait 1.4");
        Assert.False(shown("menuitems"));
        run("wait 0.2");
        Assert.True(shown("menuitems") && !shown("firstlvl8") && shown("camera2"));
        Assert.Equal(1, find("menuitems").transform.localScale.x);
    }

    [Fact]
    public void main_menu_settings_open_and_close()
    {
        begin();
        run("wait 4", "tap settingactive");
        Assert.True(shown("settingpanalactive"));
        run("tap backsettingbtn", "wait 0.2");
        Assert.False(shown("settingpanalactive"));
        // Closing settings puts menuitems back at x 0.
        Assert.Equal(0, find("menuitems").transform.localPosition.x);
        run("tap settingactive", "tap back1settingbtn1", "wait 0.1");
        Assert.False(shown("settingpanalactive"));
        Assert.Equal(1, find("menuitems").transform.localScale.x);
    }

    [Fact]
    public void exit_dialog_no_resumes_and_yes_quits()
    {
        begin();
        run("wait 4");
        // The exit dialog is opened by hand, with time and audio frozen, so that only the No and
        // Yes handlers are tested.
        find("exitdialog").SetActive(true);
        find("menuitems").SetActive(false);
        Time.timeScale = 0;
        AudioListener.pause = true;
        run("tap OnNoClicked");
        Assert.True(!shown("exitdialog") && shown("menuitems"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        run("tap OnYesClicked");
        // Application.Quit sets Engine.quit.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void level_selection_shows_the_first_group()
    {
        // With level 2 reached, level 2's lock (locksimg1) is hidden and level 3's lock
        // (locksimg2) is shown.
        begin(reached: 2);
        run("tap btnplay", "wait 0.1");
        Assert.True(shown("firstlvl8") && shown("backbtnis") && !shown("secondlvl16"));
        Assert.False(shown("locksimg1"));
        Assert.True(shown("locksimg2"));
        Assert.Equal(0, Constant.GetInstance.state);
    }

    [Fact]
    public void level_selection_pages_settings_and_exit()
    {
        begin();
        run("tap btnplay", "wait 0.1", "tap nextbtnis", "wait 0.1");
        Assert.True(shown("secondlvl16") && shown("previoulvlare") && !shown("firstlvl8"));
        run("tap previousbtnis", "wait 0.1");
        Assert.True(shown("firstlvl8") && shown("nextlvlsare") && !shown("secondlvl16") && !shown("previoulvlare"));
        run("tap settingactive");
        Assert.True(shown("settingpanalactive"));
        run("tap backsettingbtn");
        Assert.False(shown("settingpanalactive"));
        run("tap settingactive", "tap back1settingbtn1");
        Assert.False(shown("settingpanalactive"));
        // timeScale is zeroed to show that OnNoClicked restores it.
        Time.timeScale = 0;
        run("tap OnNoClicked");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void level_selection_back_loads_the_main_menu()
    {
        begin();
        // Back leaves the level selection scene for Main_Menu within the frame after the tap.
        run("tap btnplay", "tap backbtnmainmenu");
        Assert.Equal("Main_Menu", Engine.scene);
    }

    [Fact]
    public void an_unlocked_level_starts_and_a_locked_one_does_nothing()
    {
        begin(reached: 2);
        // selectlevel takes a 1-based level. Level 3 is still locked, so neither the scene nor the
        // stored levelConditions changes; the latter reads 0 when never set.
        run("tap btnplay", "tap selectlevel 3");
        Assert.Equal("level selection", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("levelConditions"));
        // Level 2 is unlocked, so its number is stored and the level scene loads.
        run("tap selectlevel 2");
        Assert.Equal("edys 5", Engine.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
    }

    [Fact]
    public void loading_menu_loads_then_shows_the_menu()
    {
        // Loading has its own loading screen, which ends by 3.6 s.
        begin("Loading");
        Assert.True(shown("loadinitems") && !shown("menuitems"));
        run("wait 3.6");
        Assert.True(!shown("loadinitems") && shown("camera2") && shown("menuitems"));
        // playbnis1 is at 0.7 scale once the menu shows.
        Assert.Equal(0.7f, find("playbnis1").transform.localScale.x);
    }

    [Fact]
    public void loading_menu_opens_the_level_list_in_place()
    {
        begin("Loading");
        // Here btnplay opens the level list inside the Loading scene instead of loading another
        // scene.
        run("wait 3.6", "tap btnplay", "wait 0.1");
        Assert.Equal("Loading", Engine.scene);
        Assert.True(!shown("menuitems") && !shown("camera2") && shown("level1camera") && shown("firstlvl8") && shown("nextlvlsare") && shown("backbtnis"));
        run("tap nextbtnis", "wait 0.1");
        Assert.True(shown("secondlvl16") && shown("previoulvlare") && !shown("firstlvl8"));
        run("tap previousbtnis", "wait 0.1");
        Assert.True(shown("firstlvl8") && !shown("secondlvl16"));
        // Going back from the list reruns the loading screen, which is over by 1.6 s.
        run("tap backbtnmainmenu");
        Assert.True(shown("loadinitems") && !shown("menuitems"));
        run("wait 1.6");
        Assert.True(!shown("loadinitems") && shown("menuitems"));
    }

    [Fact]
    public void loading_menu_sound_applies_at_once_and_stores_nothing()
    {
        begin("Loading");
        run("tap ToggleSound");
        Assert.True(AudioListener.pause);
        Assert.Equal("soundclose", find("soundbtnis").GetComponent<Image>().overrideSprite.name);
        // Unlike the main menu's toggle, this one changes the sprite and the audio but stores
        // nothing.
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void loading_menu_settings_and_exit_no()
    {
        begin("Loading");
        run("wait 4", "tap settingactive");
        Assert.True(shown("settingpanalactive"));
        run("tap backsettingbtn");
        Assert.False(shown("settingpanalactive"));
        // Right after back, menuitems sits at x 789, and it moves back to 0 within 3.6 s.
        Assert.Equal(789, find("menuitems").transform.localPosition.x);
        run("wait 3.6");
        Assert.Equal(0, find("menuitems").transform.localPosition.x);
        run("tap settingactive", "tap back1settingbtn1");
        Assert.False(shown("settingpanalactive"));
        find("exitdialog").SetActive(true);
        AudioListener.pause = true;
        run("tap OnNoClicked");
        Assert.False(shown("exitdialog"));
        Assert.False(AudioListener.pause);
    }
}

/*
 * Runs one gameplay level, chosen by the saved "levelConditions" number. Start reads that number,
 * hides the play controls, places the player, and sets ammo and star times for that level. The
 * level stays hidden until startGame or resume_game shows it. FixedUpdate then watches the health
 * bar and counts the children of the level's destructible holder; when that count reaches zero,
 * the level freezes, Endfuntion may unlock the next level, and a completion dialog appears. Four
 * flags (gameoverchk, levelcompltchk, timeoverchk, pausechk) are true while play runs and false
 * after a pause or finish, so the completion block and the pause button act only once until
 * resume_game sets them again. The button handlers pause, resume, replay, advance or leave by
 * rewriting "levelConditions" in PlayerPrefs and loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class gamecntroler : MonoBehaviour
{
    /// <summary>
    /// Read on every fixed step; a value at or below zero triggers the game-over call on
    /// collisiondetect.
    /// </summary>
    public Slider HealthBar;
    float h, d;//joystic directions
    float carno;//by using cars aning number decide cars working
    /// <summary>
    /// Loaded from the "coin" PlayerPrefs key in Start; nothing in this class writes it back.
    /// </summary>
    public int coin;//for game play purpose
    /// <summary>
    /// Number of children under the current level's destructible holder, refreshed each fixed step;
    /// zero ends the level as won.
    /// </summary>
    public int childcount;
    public bool cameraEnabled = true;//used for camera position
    public bool park = true;//for parking levels

    /// <summary>
    /// Moved, and on most levels rotated, in Start; only levels 1 and 2 also activate it there, so
    /// other levels keep whatever active state the scene gives it.
    /// </summary>
    public GameObject Main_player;//for reposition of player
    /// <summary>
    /// Levels 12 to 30 set this weapon's bulletsLeft in Start, and most of them also set its ammo;
    /// gameoverr tests the sum of the two against zero.
    /// </summary>
    public GameObject gun;
    public GameObject buttons;
    public GameObject collisiondetect;
    public GameObject novideo;
    public GameObject FpsPlayer;
    public GameObject PlayerWeapon;
    public GameObject WalkStick;


    public GameObject watchvideo;//-----------
    public int Enemies;
    /// <summary>
    /// One entry per level, indexed by level number minus one, so level 1 uses entry 0; the array
    /// length also marks the last level, which gets the all-complete dialog instead of the normal
    /// one.
    /// </summary>
    public GameObject[] levelsdata;//levels
    /// <summary>
    /// Runs parallel to levelsdata: entry n-1 holds level n's targets as children, and its child
    /// count is the enemy count shown and tested each fixed step.
    /// </summary>
    public GameObject[] destructible;
    /// <summary>
    /// Positions in this array matter: FixedUpdate checks entries 0, 1, 3, 4, 5 and 6 to set
    /// ActiveWeapon, and Start gives entry 1 ammo and entry 6 the weapon on some levels.
    /// </summary>
    public GameObject[] weapons; //guns objects
    /// <summary>
    /// Start enables one entry per level for levels 2 to 10; for example, entry 3 serves levels 6,
    /// 7 and 8.
    /// </summary>
    public GameObject[] friendlyAnimal;//friendly animals for animation

    //-------------texts--------------------
    public Text leveltext;
    public Text EnemyText;
    //----------------------------------

    public GameObject timemangerobj;
    public GameObject dialoguebox;
    bool campostion;
    private bool lavalreplycompltchk = true;


    /// <summary>
    /// Starts true and is only cleared by waitforthreescnd, which Start launches, so Start always
    /// sees it true and always takes that branch.
    /// </summary>
    private bool heliobjchk = true;
    public GameObject timerdialog;
    public GameObject AllBtn;
    private float leveltime;
    /// <summary>
    /// True while play runs; btnpause and a level completion clear it together with levelcompltchk,
    /// gameoverchk and pausechk, and resume_game sets all four back to true.
    /// </summary>
    public bool timeoverchk = false;
    public bool levelcompltchk = false;
    public bool gameoverchk = false;
    public bool pausechk = false;
    public GameObject transparentobj;
    /// <summary>
    /// Arms Endfuntion: it can unlock a level only while this is true, and it clears the flag once
    /// its check passes, so one completion unlocks at most one level.
    /// </summary>
    public bool levelscompletlist = false;
    private bool levelstartchk;
    public bool bulletzerogameover = true;
    //gameover dialgue
    public GameObject pausedialog;
    public GameObject gameoverdialog;
    public GameObject levlecompletedialog;
    public GameObject levleallgamecomplet;
    //time dialgue
    public GameObject timeoverdialog;
    //-------------------------------

    public GameObject trigringobj;
    int playerindex;
    public GameObject pausebtn;
    //----------level choose-----------
    int valueis;
    int total_bullets;
    public int selectedIndex;
    /// <summary>
    /// Index into weapons of the first active weapon that FixedUpdate finds; HasConnection refills
    /// exactly this entry.
    /// </summary>
    public int ActiveWeapon;//for active weapon
    /// <summary>
    /// Tracks whether the play controls are shown: ScaleChangetoOne sets it and ScaleChangetoZero
    /// clears it.
    /// </summary>
    private bool scalone = true;

    public GameObject sound;
    private void Start()
    {
        

        // The sound object follows the on/off setting held by levelsel.Instance.soundis.
        if (levelsel.Instance.soundis == true)
        {
            sound.SetActive(true);

        }
        else
        {
            sound.SetActive(false );
        }



        coin = PlayerPrefs.GetInt("coin");
        campostion = true;

        levelscompletlist = false;
        // This must be read before ScaleChangetoZero below, because that method indexes levelsdata
        // with this value minus one; with the default 0 that GetInt returns for a missing key, the
        // index would be -1.
        valueis = PlayerPrefs.GetInt("levelConditions");
        // Sets the four run flags, so FixedUpdate's completion test and btnpause work from the
        // first frame.
        timeoverchk = true;
        levelcompltchk = true;
        gameoverchk = true;
        pausechk = true;
        // Hides the controls and pauses the timer, which also deactivates the level object; the
        // next line turns it back on.
        ScaleChangetoZero();
        levelsdata[valueis-1].SetActive(true);
        ///-------------intro dilgue after levelselection-------

        if (heliobjchk == true)
        {
            // Because heliobjchk is always true here, the level object just enabled is hidden
            // again, and it stays hidden until startGame or resume_game calls ScaleChangetoOne.
            ScaleChangetoZero();
            // Started by name with a zero wait, so the intro flags and the audio unpause are
            // applied on a later frame rather than inside Start.
            StartCoroutine("waitforthreescnd", 0f);
        }

        // Each branch sets the spawn point and that level's extras; a level number with no branch,
        // such as 31, keeps the player where the scene placed it.
        if (valueis == 1)
        {
            Main_player.transform.position = new Vector3(31.07601f, 2.70467f, -38.5575f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 296.3319f, 0f);
            // Only this branch and the level 2 branch activate Main_player.
            Main_player.SetActive(true);
            //----------------------

            //------------level details----------------
            leveltext.text = "" + valueis;
            //--------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            // Together with the neighbouring lines, this gives timeManager star times of 60, 70
            // and 90; every branch from level 1 to 30 writes these same three values.
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 2)
        {
            //guns shotgun
            friendlyAnimal[0].SetActive(true);
            Main_player.transform.position = new Vector3(31.07601f, 2.70467f, -38.5575f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 296.3319f, 0f);
            Main_player.SetActive(true);
            //----------------------

            //-------------------texts -----------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 3)
        {
            //guns gun
            friendlyAnimal[0].SetActive(true);
            Main_player.transform.position = new Vector3(31.07601f, 2.70467f, -38.5575f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 296.3319f, 0f);
            //----------------------


            //--------------------------texts--------------------
            leveltext.text = "" + valueis;
            //---------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 4)
        {
            //guns gun
            friendlyAnimal[1].SetActive(true);
            Main_player.transform.position = new Vector3(31.07601f, 2.70467f, -38.5575f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 296.3319f, 0f);
            //--------------------
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //-----------------------texts---------------
            leveltext.text = "" + valueis;
          //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 5)
        {
            //guns gun
            friendlyAnimal[2].SetActive(true);
            Main_player.transform.position = new Vector3(4.423915f, 2.873033f, -34.47415f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //---------------------------texts------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;


        }
        else if (valueis == 6)
        {
            //guns ignite
            friendlyAnimal[3].SetActive(true);
            Main_player.transform.position = new Vector3(-13.31619f, 0.2990341f, -28.64764f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 100.787f, 0f);
            // Levels 6 to 10 give the player weapons entry 6 and set 10 ammo on entry 1.
            weapons[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //----------text--------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 7)
        {
            //guns ignite
            friendlyAnimal[3].SetActive(true);
            Main_player.transform.position = new Vector3(-36.19907f, -3.732755f, -32.83835f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 129.0295f, 0f);
            weapons[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //--------------------texts-----------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 8)
        {
            //guns ignite
            friendlyAnimal[3].SetActive(true);
            Main_player.transform.position = new Vector3(-60.23079f, -0.1164135f, -34.45918f);
            weapons[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //---------------------texts---------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 9)
        {
            //guns ignite
            friendlyAnimal[4].SetActive(true);
            Main_player.transform.position = new Vector3(-5.66f, 2.198f, 47.09f);
            weapons[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //-------------texts--------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 10)
        {
            //guns ignite
            friendlyAnimal[5].SetActive(true);
            Main_player.transform.position = new Vector3(116.3209f, 7.62197f, 107.9195f);
            weapons[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            weapons[1].GetComponent<WeaponBehavior>().ammo = 10;
            //-----------------texts-----------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 11)
        {
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //-------------texts-------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis ==12)
        {
            // From level 12 on, gun's bullet counts are set per level; level 12 sets only
            // bulletsLeft to 3, so its ammo keeps the value the gun already has.
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //incress player
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 3;
            //----------------text--------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 13)
        {
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            // For level 13, ammo 0 plus bulletsLeft 5 makes a sum of 5, the total that gameoverr
            // compares with zero.
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 5;
            //---------------------texts------------
            leveltext.text = "" + valueis;
           //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 14)
        {
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 7;
            //--------------------texts-------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 15)
        {
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 5;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //--------------texts------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 16)
        {
            Main_player.transform.position = new Vector3(-42.37f, 1.18f, -39.55f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 10;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //----------------texts------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 17)
        {
            Main_player.transform.position = new Vector3(-54.79f, 1.18f, 47.91f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 1;
            //--------------------texts-----------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 18)
        {
            Main_player.transform.position = new Vector3(-42.08f, 0.999f, 35.64f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 4;
            //---------------------texts------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 19)
        {
            Main_player.transform.position = new Vector3(-62.33f, 0.999f, 24.58f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 4;
            //---------------------text-------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 20)
        {
            Main_player.transform.position = new Vector3(-62.33f, 0.999f, 24.58f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //------------------texts----------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
        }
        else if (valueis == 21)
        {
            Main_player.transform.position = new Vector3(-59.67f, 4.405f, -1.266f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 5;
            //------------------texts--------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 22)
        {
            Main_player.transform.position = new Vector3(-59.67f, 4.405f, -9.11f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 5;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //-----------------texts-------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 23)
        {
            Main_player.transform.position = new Vector3(-59.69f, 4.709f, -9.11f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 5;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //---------------texts------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 24)
        {
            Main_player.transform.position = new Vector3(-66.61f, 1.17f, -46.19f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 10;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //-------------------text------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;

        }
        else if (valueis == 25)
        {
            Main_player.transform.position = new Vector3(-66.61f, 1.17f, -46.19f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 20;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //------------------texts--------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 26)
        {
            Main_player.transform.position = new Vector3(-51.8f, 1.32f, -30.22f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 20;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //----------------------texts---------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 27)
        {
            Main_player.transform.position = new Vector3(-35.46f, 1.32f, -18.59f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 5;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //----------------------texts------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 28)
        {
            Main_player.transform.position = new Vector3(-35.46f, 1.32f, -18.59f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
           
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 20;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //---------------text------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 29)
        {
            Main_player.transform.position = new Vector3(-36.38f, 1.32f, -8.96f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            //incress player
            gun.GetComponent<WeaponBehavior>().ammo = 0;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 6;
            //---------------text------------------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }
        else if (valueis == 30)
        {
            Main_player.transform.position = new Vector3(-36.38f, 1.32f, -8.96f);
            Main_player.transform.rotation = Quaternion.Euler(0f, 278.8409f, 0f);
            gun.GetComponent<WeaponBehavior>().ammo = 20;
            gun.GetComponent<WeaponBehavior>().bulletsLeft = 10;
            //--------------------------texts----------
            leveltext.text = "" + valueis;
            //-------------------------------------

            timemangerobj.GetComponent<timeManager>().firstStarTime = 60f;
            timemangerobj.GetComponent<timeManager>().SecondStarTime = 70;
            timemangerobj.GetComponent<timeManager>().ThirdStarTime = 90f;
            
        }

        // Enabled for every level; for level 1, waitforthreescnd also moves it to a fixed
        // position.
        trigringobj.SetActive(true);
        // Start passes 2 here, and btnpause passes 0 to the same call.
        Constant.GetInstance.changeState(2);


    }

    /// <summary>
    /// Runs once from Start after the given wait. It marks the intro as finished, clears the static
    /// audio pause that replay_game or btnmainmenu may have left set before the scene load, and for
    /// level 1 moves trigringobj.
    /// </summary>
    IEnumerator waitforthreescnd(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        heliobjchk = false;
        levelstartchk = true;

        UnityEngine.AudioListener.pause = false;
        if (valueis == 1)
        {
            UnityEngine.AudioListener.pause = false;
            trigringobj.transform.position = new Vector3(-117.23f, 0.75f, -74.95f);
        }
    }

    public void btnchoseoptn()
    {
        
    }

    void tansparenimg()
    {
        transparentobj.SetActive(true);
    }
    void Update()
    {
        // Reapplied on every frame, so the screen returns to landscape-left even if something else
        // changes the orientation.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }

    private void FixedUpdate()
    {
        // This call repeats on every fixed step while the value stays at or below zero, not just
        // once.
        if (HealthBar.value <= 0f)
        {
            collisiondetect.GetComponent<collisiondetectionscript>().gameover();

        }
       
        // Enemies that are destroyed or removed leave the holder, so 3 children means 3 enemies
        // left; TextUpdate shows the same count.
        childcount = destructible[valueis-1].transform.childCount;
        TextUpdate();
        // With no enemy left the level is won: it freezes, the next level unlocks when this one
        // was the highest reached, and the last level shows the all-complete dialog.
        if (childcount == 0 && levelcompltchk == true)
        {
            ScaleChangetoZero();
            // Clearing these flags makes this block run only once and stops btnpause from
            // reopening play controls afterwards.
            gameoverchk = false;
            levelcompltchk = false;
            timeoverchk = false;
            pausechk = false;
            levelscompletlist = true;
            Endfuntion();
            // The level number equals the array length only on the last level; for example, level
            // 30 with 30 entries gets the all-complete dialog.
            if (valueis == levelsdata.Length)
                levleallgamecomplet.SetActive(true);
            else
                levlecompletedialog.SetActive(true);
        }

        // Entries are checked in the order 0, 1, 3, 4, 5, 6, and the first active one sets
        // ActiveWeapon; if none is active, the previous value stays.
        if (weapons[0].activeInHierarchy)
        {
            ActiveWeapon = 0;

            if (weapons[0].GetComponent<WeaponBehavior>().ammo + weapons[0].GetComponent<WeaponBehavior>().bulletsLeft == 0)
            {
                watchvideo.SetActive(false);
            }
            else
                watchvideo.SetActive(false);
        }
        else if (weapons[1].activeInHierarchy)
        {
            ActiveWeapon = 1;

            if (weapons[1].GetComponent<WeaponBehavior>().ammo + weapons[1].GetComponent<WeaponBehavior>().bulletsLeft == 0)
            {
                watchvideo.SetActive(false);
            }
            else
                watchvideo.SetActive(false);
        }
        else if (weapons[3].activeInHierarchy)
        {
            ActiveWeapon = 3;
            watchvideo.SetActive(false);
        }
        else if (weapons[4].activeInHierarchy)
        {
            ActiveWeapon = 4;
            if (weapons[4].GetComponent<WeaponBehavior>().ammo + weapons[4].GetComponent<WeaponBehavior>().bulletsLeft == 0)
            {
                watchvideo.SetActive(false);
            }
            else
                watchvideo.SetActive(false);
        }
        else if (weapons[5].activeInHierarchy)
        {
            ActiveWeapon = 5;
            if (weapons[5].GetComponent<WeaponBehavior>().ammo + weapons[5].GetComponent<WeaponBehavior>().bulletsLeft == 0)
            {
                watchvideo.SetActive(false);
            }
            else
                watchvideo.SetActive(false);
        }
        else if (weapons[6].activeInHierarchy)
        {
            ActiveWeapon = 6;
            if (weapons[6].GetComponent<WeaponBehavior>().ammo + weapons[6].GetComponent<WeaponBehavior>().bulletsLeft == 0)
            {
                watchvideo.SetActive(false);
            }
            else
                watchvideo.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the level and play controls and restarts the timer and audio, reversing
    /// ScaleChangetoZero; on levels 22 and 23 it also re-enables their destructible holder, which
    /// ScaleChangetoZero hides.
    /// </summary>
    public void ScaleChangetoOne()
    {
        levelsdata[valueis-1].SetActive(true);
        if (valueis == 22 || valueis == 23)
        {
            destructible[valueis-1].SetActive(true);
        }
        buttons.SetActive(true);
        scalone = true;
        timerdialog.SetActive(true);
        AllBtn.SetActive(true);
        pausebtn.SetActive(true);
        UnityEngine.AudioListener.pause = false;
        timemangerobj.GetComponent<timeManager>().pause = false;
        // The scale is restored to 1 because ScaleChangetoZero shrinks the pause button to 0.
        pausebtn.transform.localScale = new Vector3(1, 1, 1);
        pausebtn.SetActive(true);
        
    }
    /// <summary>
    /// Hides the controls and the level object and pauses timeManager; it reads valueis, so it must
    /// run only after Start has loaded that value.
    /// </summary>
    public void ScaleChangetoZero()
        
    {
        if (valueis == 22 || valueis == 23)
        {
            destructible[valueis-1].SetActive(false);
        }
        buttons.SetActive(false);
        timemangerobj.GetComponent<timeManager>().pause = true;
        levelsdata[valueis-1].SetActive(false);
        scalone = false;
        timerdialog.SetActive(false);
        AllBtn.SetActive(false);
        pausebtn.SetActive(false);
        pausebtn.transform.localScale = new Vector3(0, 0, 0);
        pausebtn.SetActive(false);
        
    }

    /// <summary>
    /// Closes the pause dialog, sets the four run flags back to true so completion and pause work
    /// again, and shows the level through ScaleChangetoOne.
    /// </summary>
    public void resume_game()
    {
        Time.timeScale = 1;

        gameoverchk = true;
        levelcompltchk = true;
        timeoverchk = true;
        pausechk = true;
        pausedialog.SetActive(false);
        
        ScaleChangetoOne();
        UnityEngine.AudioListener.pause = false;

    }
    public void btnpause()
    {
        // This only acts while pausechk is true, so a second press, or a press after the level has
        // ended, does nothing until resume_game sets the flag again.
        if (pausechk == true)
        {
            ScaleChangetoZero();
            UnityEngine.AudioListener.pause = true;
            gameoverchk = false;
            levelcompltchk = false;
            timeoverchk = false;
            pausechk = false;
            // The dialog opens through a zero-wait coroutine, and pausedelly leaves Time.timeScale
            // at 1, so play is held by the paused timer, the paused audio and the hidden controls.
            StartCoroutine("pausedelly", 0f);
            Debug.Log("insert 暂停");
            Constant.GetInstance.changeState(0);
        }
    }
    IEnumerator pausedelly(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        pausedialog.SetActive(true);
        Time.timeScale = 1f;
    }
    public void btnmainmenu()
    {
        // The time scale is set to 1 first because WaitForSeconds in mainmenuadd counts scaled
        // time and would never finish at a scale of 0.
        Time.timeScale = 1f;
        UnityEngine.AudioListener.pause = true;
        ScaleChangetoZero();
        StartCoroutine("mainmenuadd", 0.25f);
    }

    /// <summary>
    /// After the wait, it writes the stored level number back unchanged and loads the "Main_Menu"
    /// scene.
    /// </summary>
    IEnumerator mainmenuadd(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        int current_level1 = PlayerPrefs.GetInt("levelConditions");

        PlayerPrefs.SetInt("levelConditions", current_level1);

        
        SceneManager.LoadScene("Main_Menu");
        Debug.Log("banner 返回菜单");
    }

    /// <summary>
    /// Adds one to the stored level number and reloads the gameplay scene, whose Start then sets up
    /// that level; for example, 4 becomes 5. Unlocking the level is handled separately by
    /// Endfuntion when a level is won.
    /// </summary>
    public void next_level()
    {
        Time.timeScale = 1;

        

        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level + 1);


        levelscompletlist = true;
        SceneManager.LoadScene("edys 5");

    }

    /// <summary>
    /// Advances the same way next_level does, but first sets levelscompletlist and calls
    /// Endfuntion, so if this was the highest level reached, the "Level" key also rises by one.
    /// </summary>
    public void skip_level()
    {
        

        levelscompletlist = true;
        Endfuntion();


        int current_level = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level + 1);


        SceneManager.LoadScene("edys 5");

    }



    /// <summary>
    /// Reloads the same level, since the stored number is written back unchanged; the audio paused
    /// here stays paused in the new scene until its waitforthreescnd clears it.
    /// </summary>
    public void replay_game()
    {
        Time.timeScale = 1;
        UnityEngine.AudioListener.pause = true;



        int current_level1 = PlayerPrefs.GetInt("levelConditions");
        PlayerPrefs.SetInt("levelConditions", current_level1);



        SceneManager.LoadScene("edys 5");

    }
    /// <summary>
    /// Unlocks the next level only when the played level is the highest one reached: with "Level" 5
    /// and "levelConditions" 5 it writes 6, while replaying level 3 leaves 5. It requires "Level"
    /// between 1 and 31 and levelscompletlist true, and it clears the flag once that check passes.
    /// </summary>
    public void Endfuntion()
    {

        if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 31 && levelscompletlist == true)
        {
            int current_level1 = PlayerPrefs.GetInt("Level");
            if (PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("Level", (current_level1 + 1));
            }

            levelscompletlist = false;
        }


    }

    /// <summary>
    /// Copies the current child count of the level's destructible holder into Enemies and the
    /// on-screen text; FixedUpdate calls it on every fixed step.
    /// </summary>
    public void TextUpdate()
    {
      
            Enemies = destructible[valueis-1].transform.childCount;

        EnemyText.text = "" + Enemies;

    }


    /// <summary>
    /// Closes dialoguebox and shows the level, which is how the level hidden during Start first
    /// appears.
    /// </summary>
    public void startGame()
    {
        dialoguebox.SetActive(false);
        ScaleChangetoOne();
    }


    IEnumerator gameoverr(float duration)
    {
        yield return new WaitForSeconds(duration);

        if (gun.GetComponent<WeaponBehavior>().ammo + gun.GetComponent<WeaponBehavior>().bulletsLeft == 0 && childcount > 0)
        {
            
        }

    }

    /// <summary>
    /// Delegates to collisiondetectionscript.gameover, the same call FixedUpdate makes when health
    /// runs out.
    /// </summary>
    public void gameover()
    {
        collisiondetect.GetComponent<collisiondetectionscript>().gameover();

    }
    /// <summary>
    /// Starts HasConnection, which gives the reward only when its request downloads data.
    /// </summary>
    public void watchad()
    {

        StartCoroutine(HasConnection());
    }

    /// <summary>
    /// Waits for the WWW request to finish. If any bytes arrived, the weapon at ActiveWeapon has
    /// bulletsLeft set to 10, which replaces the current count rather than adding to it; otherwise
    /// adNotReady shows the no-video notice.
    /// </summary>
    private IEnumerator HasConnection()
    {
        WWW www = new WWW("");
        yield return www;

        if (www.isDone && www.bytesDownloaded > 0)
        {

            weapons[ActiveWeapon].GetComponent<WeaponBehavior>().bulletsLeft = 10;
        }
        else if (www.isDone && www.bytesDownloaded == 0)
        {
            adNotReady();
        }
        else
        {
            adNotReady();
        }
    }

    /// <summary>
    /// Shows novideo and hides it through wait two seconds later; Invoke counts scaled time, and
    /// this class only ever sets timeScale to 1.
    /// </summary>
    void adNotReady()
    {
        novideo.SetActive(true);
        Invoke("wait",2f);
    }

    public void wait()
    {
        novideo.SetActive(false);

    }

}

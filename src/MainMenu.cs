/*
 * Drives the menu scene: panels are switched with TweenAlpha fades, ad services start on load, and
 * each frame the saved PlayerPrefs unlock keys (Level2 to Level32) hide the matching lock sprites.
 * Choosing a cargo writes four PlayerPrefs flags with exactly one set to 1, which the delivery
 * trigger reads inside the level. Choosing a level stores a number in the static leveltoload and
 * loads scene 1. A level or cargo can be picked only when its unlock key is 1, apart from Supplies
 * and Level 1, which are always open.
 */
using UnityEngine;
using StartApp;

public class MainMenu : MonoBehaviour 
{
	public UIPanel mainmenupanel;
	public UIPanel selectlevelpanel1;
	public UIPanel selectlevelpanel2;
	public UIPanel selectlevelpanel3;
	public UIPanel selectlevelpanel4;
	public UIPanel selectleveltruck;
    public UIPanel loadingscreenpanel;
    public UIPanel quitgamepanel;

    public UISprite lock2;
    public UISprite lock3;
    public UISprite lock4;
    public UISprite lock5;
    public UISprite lock6;
    public UISprite lock7;
    public UISprite lock8;
    public UISprite lock9;
    public UISprite lock10;
    public UISprite lock11;
    public UISprite lock12;
    public UISprite lock13;
    public UISprite lock14;
    public UISprite lock15;
    public UISprite lock16;
    public UISprite lock17;
    public UISprite lock18;
    public UISprite lock19;
    public UISprite lock20;
    public UISprite lock21;
    public UISprite lock22;
    public UISprite lock23;
    public UISprite lock24;
    public UISprite lock25;
    public UISprite lock26;
    public UISprite lock27;
    public UISprite lock28;
    public UISprite lock29;
    public UISprite lock30;
    public UISprite lock31;
    public UISprite lock32;
   	public UISprite lockSoldiers;
    public UISprite lockBarrels;
    public UISprite lockMissles;
    public UILabel unlock1;
    public UILabel unlock2;
   	public UILabel unlock3;

    /// <summary>
    /// Static so it keeps its value across Application.LoadLevel and can be read in the next scene;
    /// SelectLevelN sets it to N+1, and 0 means no level has been picked yet.
    /// </summary>
    public static int leveltoload;
	// Use this for initialization
	void Start () 
	{
        // Time.timeScale is global and keeps its value across scene loads, so it is set back to 1
        // here in case the previous scene left the game paused or slowed.
        Time.timeScale = 1.0f;
        // Cleared so that a value from an earlier selection does not linger until a level is
        // picked again.
        leveltoload = 0;

		// Ad services start here, once per menu load; the interstitial and the video are fetched
		// ahead of time so they are ready when they are shown later.
		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID","ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();

		HeyzapAds.start("HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch("default");

        UnityEngine.Advertisements.Advertisement.Initialize ("UNITY_ADS_GAME_ID");

		// Initializing the SDK
		StartAppWrapper.init ();
		// Loading an Ad
		StartAppWrapper.loadAd ();
		// Showing an Ad
		StartAppWrapper.showSplash ();

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape is what Unity reports for the Android Back key; it opens the quit prompt the same
		// way QuitGameButton does.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
		}


		// Lock sprites are only ever hidden (alpha 0) and never shown again, and they are
		// rechecked every frame. A key that was never saved reads as 0 from PlayerPrefs, so its
		// lock stays visible. For example, once Level7 is saved as 1, lock7 disappears on the next
		// frame.
		if(PlayerPrefs.GetInt("Level2") == 1)
		{
			lock2.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level3") == 1)
		{
			lock3.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level4") == 1)
		{
			lock4.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level5") == 1)
		{
			lock5.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level6") == 1)
		{
			lock6.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level7") == 1)
		{
			lock7.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level8") == 1)
		{
			lock8.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level9") == 1)
		{
			lock9.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level10") == 1)
		{
			lock10.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level11") == 1)
		{
			lock11.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level12") == 1)
		{
			lock12.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level13") == 1)
		{
			lock13.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level14") == 1)
		{
			lock14.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level15") == 1)
		{
			lock15.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level16") == 1)
		{
			lock16.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level17") == 1)
		{
			lock17.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level18") == 1)
		{
			lock18.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level19") == 1)
		{
			lock19.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level20") == 1)
		{
			lock20.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level21") == 1)
		{
			lock21.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level22") == 1)
		{
			lock22.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level23") == 1)
		{
			lock23.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level24") == 1)
		{
			lock24.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level25") == 1)
		{
			lock25.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level26") == 1)
		{
			lock26.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level27") == 1)
		{
			lock27.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level28") == 1)
		{
			lock28.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level29") == 1)
		{
			lock29.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level30") == 1)
		{
			lock30.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level31") == 1)
		{
			lock31.alpha = 0.0f;
		}
		if(PlayerPrefs.GetInt("Level32") == 1)
		{
			lock32.alpha = 0.0f;
		}
		// The three cargo types reuse level keys as their unlocks: Level9 frees soldiers, Level17
		// frees barrels and Level25 frees missiles. The same keys gate SelectSoldiers,
		// SelectBarrels and SelectMissles below, so the locks and the buttons stay in step.
		if(PlayerPrefs.GetInt("Level9") == 1)
		{
			lockSoldiers.alpha = 0.0f;
			unlock1.enabled = false;
		}
		if(PlayerPrefs.GetInt("Level17") == 1)
		{
			lockBarrels.alpha = 0.0f;
			unlock2.enabled = false;
		}
		if(PlayerPrefs.GetInt("Level25") == 1)
		{
			lockMissles.alpha = 0.0f;
			unlock3.enabled = false;
		}
	}

	/// <summary>
	/// Moves from the main menu to the cargo choice: the main panel fades out while the truck panel
	/// fades in.
	/// </summary>
	public void PlayGameButton()
	{
		mainmenupanel.GetComponent<TweenAlpha>().PlayReverse();
		selectleveltruck.GetComponent<TweenAlpha>().PlayForward();
	}

	public void MoreGamesButton()
	{
		// Opens the store page in the system browser or store app; the game keeps running behind
		// it.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUSButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.army.coach.real.drive");
	}

	/// <summary>
	/// This does the same as the Back key: the quit panel fades in over the main menu, which stays, so
	/// QuitGameNoButton only has to fade the quit panel out.
	/// </summary>
	public void QuitGameButton()
	{	
		quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
	}

	/// <summary>
	/// In the editor Application.Quit has no effect; on a device it ends the player.
	/// </summary>
	public void QuitGameYesButton()
	{
		Application.Quit();
	}
	public void QuitGameNoButton()
	{
		quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
	}

	/// <summary>
	/// Supplies has no unlock check. All four flags are written each time so that only one of them
	/// is 1. The in-level trigger tests each flag separately, so an older flag left at 1 would
	/// activate two cargos.
	/// </summary>
	public void SelectSupplies()
	{
		selectlevelpanel1.GetComponent<TweenAlpha>().PlayForward();
		selectleveltruck.GetComponent<TweenAlpha>().PlayReverse();
		PlayerPrefs.SetInt("Soldiers",0);
		PlayerPrefs.SetInt("Missiles",0);
		PlayerPrefs.SetInt("Supplies",1);
		PlayerPrefs.SetInt("Barrels",0);
	}
	/// <summary>
	/// Without the Level9 key the button does nothing at all: there is no panel change and no flags
	/// are written.
	/// </summary>
	public void SelectSoldiers()
	{
		if(PlayerPrefs.GetInt("Level9") == 1)
		{
			selectlevelpanel2.GetComponent<TweenAlpha>().PlayForward();
			selectleveltruck.GetComponent<TweenAlpha>().PlayReverse();
			PlayerPrefs.SetInt("Soldiers",1);
			PlayerPrefs.SetInt("Missiles",0);
			PlayerPrefs.SetInt("Supplies",0);
			PlayerPrefs.SetInt("Barrels",0);
		}
	}
	/// <summary>
	/// Barrels follow the same rule, using the Level17 key.
	/// </summary>
	public void SelectBarrels()
	{
		if(PlayerPrefs.GetInt("Level17") == 1)
		{
			selectlevelpanel3.GetComponent<TweenAlpha>().PlayForward();
			selectleveltruck.GetComponent<TweenAlpha>().PlayReverse();
			PlayerPrefs.SetInt("Soldiers",0);
			PlayerPrefs.SetInt("Missiles",0);
			PlayerPrefs.SetInt("Supplies",0);
			PlayerPrefs.SetInt("Barrels",1);
		}
	}
	public void SelectMissles()
	{
		if(PlayerPrefs.GetInt("Level25") == 1)
		{
			selectlevelpanel4.GetComponent<TweenAlpha>().PlayForward();
			selectleveltruck.GetComponent<TweenAlpha>().PlayReverse();
			PlayerPrefs.SetInt("Soldiers",0);
			PlayerPrefs.SetInt("Missiles",1);
			PlayerPrefs.SetInt("Supplies",0);
			PlayerPrefs.SetInt("Barrels",0);
		}
	}

	/// <summary>
	/// Level 1 needs no key. Every level is loaded through scene 1, with the target kept in
	/// leveltoload as one more than the level number: here 2.
	/// </summary>
	public void SelectLevel1()
	{
		leveltoload = 2;
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Levels 2 to 32 follow the same pattern. The button works only when LevelN is saved as 1; it
	/// then stores N+1 and loads scene 1, so SelectLevel32 stores 33. Pressing a locked level does
	/// nothing.
	/// </summary>
	public void SelectLevel2()
	{
		if(PlayerPrefs.GetInt("Level2") == 1)
		{
			leveltoload = 3;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel3()
	{
		if(PlayerPrefs.GetInt("Level3") == 1)
		{
			leveltoload = 4;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel4()
	{
		if(PlayerPrefs.GetInt("Level4") == 1)
		{
			leveltoload = 5;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel5()
	{
		if(PlayerPrefs.GetInt("Level5") == 1)
		{
			leveltoload = 6;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel6()
	{
		if(PlayerPrefs.GetInt("Level6") == 1)
		{
			leveltoload = 7;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel7()
	{
		if(PlayerPrefs.GetInt("Level7") == 1)
		{
			leveltoload = 8;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel8()
	{
		if(PlayerPrefs.GetInt("Level8") == 1)
		{
			leveltoload = 9;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel9()
	{
		if(PlayerPrefs.GetInt("Level9") == 1)
		{
			leveltoload = 10;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel10()
	{
		if(PlayerPrefs.GetInt("Level10") == 1)
		{
			leveltoload = 11;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel11()
	{
		if(PlayerPrefs.GetInt("Level11") == 1)
		{
			leveltoload = 12;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel12()
	{
		if(PlayerPrefs.GetInt("Level12") == 1)
		{
			leveltoload = 13;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel13()
	{
		if(PlayerPrefs.GetInt("Level13") == 1)
		{
			leveltoload = 14;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel14()
	{
		if(PlayerPrefs.GetInt("Level14") == 1)
		{
			leveltoload = 15;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel15()
	{
		if(PlayerPrefs.GetInt("Level15") == 1)
		{
			leveltoload = 16;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel16()
	{
		if(PlayerPrefs.GetInt("Level16") == 1)
		{
			leveltoload = 17;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel17()
	{
		if(PlayerPrefs.GetInt("Level17") == 1)
		{
			leveltoload = 18;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel18()
	{
		if(PlayerPrefs.GetInt("Level18") == 1)
		{
			leveltoload = 19;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel19()
	{
		if(PlayerPrefs.GetInt("Level19") == 1)
		{
			leveltoload = 20;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel20()
	{
		if(PlayerPrefs.GetInt("Level20") == 1)
		{
			leveltoload = 21;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel21()
	{
		if(PlayerPrefs.GetInt("Level21") == 1)
		{
			leveltoload = 22;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel22()
	{
		if(PlayerPrefs.GetInt("Level22") == 1)
		{
			leveltoload = 23;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel23()
	{
		if(PlayerPrefs.GetInt("Level23") == 1)
		{
			leveltoload = 24;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel24()
	{
		if(PlayerPrefs.GetInt("Level24") == 1)
		{
			leveltoload = 25;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel25()
	{
		if(PlayerPrefs.GetInt("Level25") == 1)
		{
			leveltoload = 26;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel26()
	{
		if(PlayerPrefs.GetInt("Level26") == 1)
		{
			leveltoload = 27;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel27()
	{
		if(PlayerPrefs.GetInt("Level27") == 1)
		{
			leveltoload = 28;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel28()
	{
		if(PlayerPrefs.GetInt("Level28") == 1)
		{
			leveltoload = 29;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel29()
	{
		if(PlayerPrefs.GetInt("Level29") == 1)
		{
			leveltoload = 30;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel30()
	{
		if(PlayerPrefs.GetInt("Level30") == 1)
		{
			leveltoload = 31;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel31()
	{
		if(PlayerPrefs.GetInt("Level31") == 1)
		{
			leveltoload = 32;
			Application.LoadLevel(1);
		}
	}

	public void SelectLevel32()
	{
		if(PlayerPrefs.GetInt("Level32") == 1)
		{
			leveltoload = 33;
			Application.LoadLevel(1);
		}
	}
}

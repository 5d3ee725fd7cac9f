/*
 * Runs a store screen that shows one item and its model at a time, with three stat sliders, and
 * lets the player step through the items, buy, equip and leave the scene. Ownership, the equipped
 * item, cash and the sound setting persist in PlayerPrefs under "BuyItem_<index>", "EquipeItem",
 * "Cash" and "Sound". Buying takes two steps: BtnController("Buy") opens a confirmation panel and
 * sets confirmation when cash covers ItemPrice, then YNButton("Yes") deducts the price and marks
 * the item owned. Update shows a video button once a rewarded ad is ready, and a finished view
 * adds cash through adReward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class StoreManager1 : MonoBehaviour 
{
	/// <summary>
	/// itemSwipe, ModelSwipe, the three value arrays, ItemPrices and ItemPricesImages are indexed
	/// in parallel by arrayIndex, so each needs at least itemSwipe.Length entries.
	/// </summary>
	public GameObject[] itemSwipe;
    public GameObject[] ModelSwipe; 
    public GameObject VideoButton;
	public GameObject buy_button, select_button, selected_button;
	public GameObject NECMessage, ConfirmBuy;
	/// <summary>
	/// Index of the item on display; Start uses the inspector value, and BtnController keeps it
	/// within 0 to itemSwipe.Length - 1.
	/// </summary>
	public int arrayIndex;
	public Slider FirstProperty, SecondProperty, ThirdProperty;
	public float[] FirstValues, SecondValues, ThirdValues;
	public Text[] ItemPrices;
	public GameObject[] ItemPricesImages;
	public GameObject next_button, prev_button;
	public Text totalCashText;
	/// <summary>
	/// Parsed from the displayed price label when navigating onto an unowned item; Buy compares
	/// cash against it and YNButton subtracts it.
	/// </summary>
	public int ItemPrice;
	/// <summary>
	/// True only after Buy found enough cash, so YNButton("Yes") completes a purchase only in that
	/// case.
	/// </summary>
	public bool confirmation;
	public AudioSource BtnClickSound,GunSwipeSound;
    private const string placementID = "rewardedVideo";
    /// <summary>
    /// Latch so Update turns the video button on once per ready ad; adReward clears it.
    /// </summary>
    public bool isAd;
    public GoogleMobileAdsDemoScript AdmobInstance;
    	
void Start () 
{
    AdmobInstance = GameObject.FindWithTag("Admob").GetComponent<GoogleMobileAdsDemoScript>();
    AdmobInstance.RequestInterstitial();
    Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
    VideoButton.SetActive(false);
    confirmation = false;
    Time.timeScale = 1f;
    totalCashText.text = PlayerPrefs.GetInt("Cash").ToString();
    // Item 0 is marked owned on every start, so it can be selected without buying.
    PlayerPrefs.SetInt("BuyItem_" + 0, 1);

        // Only the item at arrayIndex and its model stay active, and the sliders take that item's
        // three stat values.
        for (int i = 0; i <= itemSwipe.Length - 1; i++) 
	    {
		    if(i == arrayIndex)
		    {
		        itemSwipe[i].SetActive (true);
		        ModelSwipe[i].SetActive(true);
		        FirstProperty.value = FirstValues[arrayIndex];
		        SecondProperty.value = SecondValues[arrayIndex];
		        ThirdProperty.value = ThirdValues[arrayIndex];
		    }
		    else
		    {
		        itemSwipe[i].SetActive (false);
		        ModelSwipe[i].SetActive(false);
		    }
	    }
	
	    // For an unowned item neither branch runs, so the buttons keep the active state the scene
	    // gave them.
	    if(PlayerPrefs.GetInt ("BuyItem_" + arrayIndex) == 1) 
	    {
		    // GetInt returns 0 for a missing key, so item 0 counts as equipped until another is
		    // chosen.
		    if(PlayerPrefs.GetInt("EquipeItem") == arrayIndex)
		    {
		        buy_button.SetActive (false);
		        select_button.SetActive (false);
		        selected_button.SetActive (true);
		    }
		    else
		    {
		        buy_button.SetActive (false);
		        select_button.SetActive (true);
		        selected_button.SetActive (false);
		    }
	    }	
		
		// Next is hidden on the last item and Previous on the first; BtnController repeats this
		// after every action.
		if(arrayIndex == itemSwipe.Length-1)
		{
		    next_button.SetActive(false);
		}
		else
		{
		    next_button.SetActive(true);
		}
		
		if(arrayIndex == 0)
		{
		    prev_button.SetActive(false);            
		}
		else
		{
		    prev_button.SetActive(true);
		}
		
	}

	void Update()
	{
	  // Polled each frame; isAd stops the button from being re-enabled on every frame while the ad
	  // stays ready.
	  if(Advertisement.IsReady(placementID)==true && isAd==false)
	    {
	      VideoButton.SetActive(true);
	       isAd=true;
	    }
    }
	
	/// <summary>
	/// The name comes from the UI button; the blocks are separate ifs, and the arrow refresh at the
	/// end runs for every name.
	/// </summary>
	public void BtnController(string name)
	{
		if(name == "Next")
		{
			BtnGunSwipeControl();

		       BtnSoundControl();
			// At the last item only the sounds play and nothing else changes.
			if(arrayIndex < itemSwipe.Length-1)
			{
				arrayIndex++;
				FirstProperty.value = FirstValues[arrayIndex];
				SecondProperty.value = SecondValues[arrayIndex];
				ThirdProperty.value = ThirdValues[arrayIndex];
				for(int i = 0; i <= itemSwipe.Length-1; i++)
				{
				    if(i == arrayIndex)
				    {
				        itemSwipe[i].SetActive(true);
				        ModelSwipe[i].SetActive(true);
				        if(PlayerPrefs.GetInt("BuyItem_" + arrayIndex) == 1)
				        {
				            ItemPrices[i].enabled = false; 	ItemPricesImages[i].SetActive(false);
				            if(PlayerPrefs.GetInt("EquipeItem") == arrayIndex)
				            {
				                buy_button.SetActive(false);    select_button.SetActive(false);
				                selected_button.SetActive(true);    
				            }
				            else
				            {
				                buy_button.SetActive(false);    select_button.SetActive(true);
				                selected_button.SetActive(false);   
				            }
				        }
				        else
				        {
				            // The label text must be a plain integer for int.Parse, e.g. "500"
				            // sets ItemPrice to 500.
				            ItemPrice = int.Parse(ItemPrices[i].text);
				            ItemPrices[i].enabled = true; ItemPricesImages[i].SetActive(true);
				            buy_button.SetActive(true);   select_button.SetActive(false);   selected_button.SetActive(false);
				        }
				    }
				    else
				    {
				        itemSwipe[i].SetActive(false);
				        ModelSwipe[i].SetActive(false);
				    }
				}
			}
		}
		
		if(name == "Previous")
		{   
			BtnSoundControl();
			BtnGunSwipeControl();
			if(arrayIndex > 0)
			{
				arrayIndex--;
				FirstProperty.value = FirstValues[arrayIndex];
				SecondProperty.value = SecondValues[arrayIndex];
				ThirdProperty.value = ThirdValues[arrayIndex];
				for(int i = 0; i <= itemSwipe.Length-1; i++)
				{
				    if(i == arrayIndex)
				    {
				        itemSwipe[i].SetActive(true);
				        ModelSwipe[i].SetActive(true);
				        if(PlayerPrefs.GetInt("BuyItem_" + arrayIndex) == 1)
				        {
				            ItemPrices[i].enabled = false; 	ItemPricesImages[i].SetActive(false);
				            if(PlayerPrefs.GetInt("EquipeItem") == arrayIndex)
				            {
				                buy_button.SetActive(false);    select_button.SetActive(false);
				                selected_button.SetActive(true);    
				            }
				            else
				            {
				                buy_button.SetActive(false);    select_button.SetActive(true);
				                selected_button.SetActive(false);   
				            }
				        }
				        else
				        {
				            ItemPrice = int.Parse(ItemPrices[arrayIndex].text);
				            ItemPrices[i].enabled = true; ItemPricesImages[i].SetActive(true);
				            buy_button.SetActive(true);   select_button.SetActive(false); selected_button.SetActive(false);
				        }
				    }
				    else
				    {
				        itemSwipe[i].SetActive(false);
				        ModelSwipe[i].SetActive(false);
				    }
				}				
			}
		}
		
		if(name == "Buy")
		{
			BtnSoundControl();
			// Example: with 800 cash and ItemPrice 500 the confirm panel opens; with 300 cash the
			// not-enough-cash message shows instead.
			if(PlayerPrefs.GetInt("Cash") >= ItemPrice)
			{
			    ConfirmBuy.SetActive(true);
				confirmation = true;
			}
			if(PlayerPrefs.GetInt("Cash") < ItemPrice)
			{
				NECMessage.SetActive (true);
				confirmation = false;
			}
		}
		
		if(name == "Equipe")
		{
			BtnSoundControl();
			if(PlayerPrefs.GetInt("BuyItem_" + arrayIndex) == 1)
			{
				// Both keys receive the same index, and only for an owned item.
				PlayerPrefs.SetInt ("EquipeItem", arrayIndex);
				PlayerPrefs.SetInt ("CurrentItem", arrayIndex);
			    if (AdmobInstance.isInterstitialLoaded())
                    {
			        AdmobInstance.ShowInterstitial();
                    }
			}
		
			buy_button.SetActive(false);
			select_button.SetActive(false);
			selected_button.SetActive(true);
		}
		
	    if(name == "Back")
		{
            BtnSoundControl();
			SceneManager.LoadScene ("MainMenu");
		}
		
		if(name == "Proceed")
		{
			BtnSoundControl();
			// LoadScene finishes at the end of the frame, so the interstitial check below still
			// runs in this scene.
			SceneManager.LoadScene ("LevelSelection");
           
            if (AdmobInstance.isInterstitialLoaded())
            {
		        AdmobInstance.ShowInterstitial();
            }
             
			
		}
		
	    if(arrayIndex == itemSwipe.Length-1)
		{
		   next_button.SetActive(false);
		}
		else
		{
		   next_button.SetActive(true);
		}
		
		if(arrayIndex == 0)
		{
		    prev_button.SetActive(false);            
		}
		else
		{
		    prev_button.SetActive(true);
		}
    }
	
	public void OKButton()
	{
		BtnSoundControl();
	    NECMessage.SetActive (false);
	}
	
	public void YNButton(string btnName)
	{
		BtnSoundControl();
		if(btnName == "Yes")
		{
			// Example: 800 cash and price 500 leave 300 cash, store BuyItem_<index> = 1 and set
			// the label to "$ 300".
			if(confirmation == true)
			{
				ItemPrices[arrayIndex].enabled = false;
				ItemPricesImages[arrayIndex].SetActive(false);
				PlayerPrefs.SetInt("BuyItem_" + arrayIndex, 1);
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - ItemPrice);
				totalCashText.text = "$ " + PlayerPrefs.GetInt ("Cash").ToString();
				buy_button.SetActive(false);
				select_button.SetActive(true);
				selected_button.SetActive(false);
				
			}
		
			ConfirmBuy.SetActive(false);
		}
		
		if(btnName == "No")
		{
			ConfirmBuy.SetActive(false);
		}
	}
	
    public void BtnSoundControl()
    {
		// Sounds play only when Sound is exactly 1; an unset key reads 0, so they are silent by
		// default.
		if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			BtnClickSound.Play ();
		}
    }
	
	public void BtnGunSwipeControl()
	{
		
		 if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			GunSwipeSound.Play ();
		}
	}

    public void WatchVideo()
    {
        // HandleShowResult is called when the ad ends; hiding the button right away prevents a
        // second show while it plays.
        Advertisement.Show(placementID, new ShowOptions() {resultCallback = HandleShowResult});
         VideoButton.SetActive(false);
    }

    void HandleShowResult(ShowResult result)
    {
        // Only Finished grants the reward; Skipped and Failed leave isAd true, so the button stays
        // hidden.
        switch (result)
        {
            case ShowResult.Finished:
                adReward();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }


    public void adReward()
    {

   
        // Adds 1000 to the saved cash and refreshes the label; clearing isAd lets Update show the
        // button again for the next ready ad.
        PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash")+1000);
           totalCashText.text = PlayerPrefs.GetInt ("Cash").ToString();
        Advertisement.Initialize("UNITY_ADS_SECOND_GAME_ID", false);
        isAd = false;
    }
	
}

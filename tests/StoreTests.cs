/*
 * Drives the item store. BuildStore makes one item, model, price text and price image per price
 * given, with slider values 0.1, 0.2 and 0.3 plus a tenth per index. It then runs the first frame,
 * in which the store shows item 0. Tests press buttons by the names BtnController and YNButton
 * take and check the buttons shown, saved cash and owned items.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Host
{
	StoreManager1 store;

	/// <summary>The store scene with an item a price, and its first frame.</summary>
	void BuildStore(int cash, params string[] prices)
	{
		PlayerPrefs.SetInt("Cash", cash);
		PlayerPrefs.SetInt("Sound", 1);
		Add<GoogleMobileAdsDemoScript>("Admob", "Admob");
		store = Add<StoreManager1>("Store");
		var n = prices.Length;
		store.itemSwipe = new GameObject[n];
		store.ModelSwipe = new GameObject[n];
		store.ItemPrices = new Text[n];
		store.ItemPricesImages = new GameObject[n];
		store.FirstValues = new float[n];
		store.SecondValues = new float[n];
		store.ThirdValues = new float[n];
		for (var i = 0; i < n; i++)
		{
			store.itemSwipe[i] = Obj("Item " + i);
			store.ModelSwipe[i] = Obj("Model " + i);
			store.ItemPrices[i] = Add<Text>("Price " + i);
			store.ItemPrices[i].text = prices[i];
			store.ItemPricesImages[i] = Obj("Price image " + i);
			// Item i's values: item 1 gets 0.2, 0.3 and 0.4.
			store.FirstValues[i] = 0.1f + i / 10f;
			store.SecondValues[i] = 0.2f + i / 10f;
			store.ThirdValues[i] = 0.3f + i / 10f;
		}
		store.VideoButton = Obj("VideoButton");
		store.buy_button = Obj("buy");
		store.select_button = Obj("select");
		store.selected_button = Obj("selected");
		store.selected_button.SetActive(false);
		store.NECMessage = Obj("NECMessage");
		store.NECMessage.SetActive(false);
		store.ConfirmBuy = Obj("ConfirmBuy");
		store.ConfirmBuy.SetActive(false);
		store.next_button = Obj("next");
		store.prev_button = Obj("prev");
		store.FirstProperty = Add<Slider>("First");
		store.SecondProperty = Add<Slider>("Second");
		store.ThirdProperty = Add<Slider>("Third");
		store.totalCashText = Add<Text>("Cash");
		store.BtnClickSound = Add<AudioSource>("Click");
		store.GunSwipeSound = Add<AudioSource>("Swipe");
		store.BtnClickSound.playOnAwake = store.GunSwipeSound.playOnAwake = false;
		Engine.Frame(0);
	}

	[Fact]
	public void NextAndPreviousShowOneItemWithItsValuesPriceAndButtons()
	{
		// Item 0 costs "0" and counts as owned and equipped; item 1 costs 1500.
		BuildStore(0, "0", "1500");
		Assert.True(store.selected_button.activeSelf);
		Assert.False(store.prev_button.activeSelf);
		// Next shows item 1 alone, its values and parsed price, the buy button, and Previous; Next
		// hides at the last item.
		store.BtnController("Next");
		Assert.True(store.GunSwipeSound.isPlaying);
		Assert.True(store.itemSwipe[1].activeSelf && store.ModelSwipe[1].activeSelf);
		Assert.False(store.itemSwipe[0].activeSelf || store.ModelSwipe[0].activeSelf);
		Assert.Equal(new[] { store.FirstValues[1], store.SecondValues[1], store.ThirdValues[1] },
			new[] { store.FirstProperty.value, store.SecondProperty.value, store.ThirdProperty.value });
		Assert.Equal(1500, store.ItemPrice);
		Assert.True(store.buy_button.activeSelf && store.prev_button.activeSelf);
		Assert.False(store.select_button.activeSelf || store.selected_button.activeSelf || store.next_button.activeSelf);

		store.BtnController("Previous");
		Assert.True(store.itemSwipe[0].activeSelf && store.selected_button.activeSelf && store.next_button.activeSelf);
		Assert.False(store.itemSwipe[1].activeSelf || store.buy_button.activeSelf || store.prev_button.activeSelf);
	}

	[Fact]
	public void BuyingWithEnoughCashAsksThenTakesThePrice()
	{
		BuildStore(2500, "0", "1500");
		store.BtnController("Next");
		// Cash 2500 covers 1500, so Buy asks first: No changes nothing, and Yes leaves 1000 and
		// saves item 1 as bought.
		store.BtnController("Buy");
		Assert.True(store.ConfirmBuy.activeSelf);
		store.YNButton("No");
		Assert.False(store.ConfirmBuy.activeSelf);
		store.BtnController("Buy");
		store.YNButton("Yes");
		Assert.False(store.ConfirmBuy.activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("BuyItem_1"));
		Assert.True(store.select_button.activeSelf);
		Assert.False(store.buy_button.activeSelf);
	}

	[Fact]
	public void BuyingWithoutEnoughCashShowsTheMessageAndBuysNothing()
	{
		BuildStore(500, "0", "1500");
		store.BtnController("Next");
		// 500 is short of 1500, so the message shows instead of the confirmation, and a Yes then
		// buys nothing.
		store.BtnController("Buy");
		Assert.True(store.NECMessage.activeSelf);
		Assert.False(store.ConfirmBuy.activeSelf);
		store.YNButton("Yes");
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("BuyItem_1"));
		store.OKButton();
		Assert.False(store.NECMessage.activeSelf);
	}

	[Fact]
	public void EquippingAnOwnedItemSavesItAndShowsAnInterstitialAndTheStoreIsLeft()
	{
		// Item 1 is owned already, so it shows Select rather than Buy.
		PlayerPrefs.SetInt("BuyItem_1", 1);
		BuildStore(0, "0", "1500");
		store.BtnController("Next");
		Assert.True(store.select_button.activeSelf);
		// Equipping saves the item as both equipped and current and shows one interstitial.
		store.BtnController("Equipe");
		Assert.Equal(1, PlayerPrefs.GetInt("EquipeItem"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentItem"));
		Assert.True(store.selected_button.activeSelf);
		Assert.False(store.select_button.activeSelf);
		Assert.Equal(1, Count("AdMob interstitial shown"));

		// Proceed loads LevelSelection and Back loads MainMenu, each on the next frame.
		store.BtnController("Proceed");
		Engine.Frame(0.25f);
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
		BuildStore(0, "0");
		store.BtnController("Back");
		Engine.Frame(0.25f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AFinishedRewardedVideoAddsAThousandCash()
	{
		BuildStore(250, "0");
		Assert.True(store.VideoButton.activeSelf);
		// A finished rewarded video adds 1000: 250 becomes 1250, saved and shown.
		store.WatchVideo();
		Assert.False(store.VideoButton.activeSelf);
		Assert.Equal(1250, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("1250", store.totalCashText.text);
		Assert.Equal(1, Count("Unity Ads rewardedVideo shown"));
	}
}

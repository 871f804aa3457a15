/*
 * Builds the shop panel's scrolling table for one of three tabs: boosts with promotional freebies
 * and upgrade or consumable items, in-app packs, and earn-coins reward rows. Init records the tab,
 * fills the table through ScrollViewWidget and restyles the tab buttons; the tab buttons clear the
 * table before calling Init again. The reward callbacks log an analytics event and rebuild the
 * table by calling ScrollViewWidget again, and most of them also record the claim or credit the
 * inventory first. Update copies the coin balance into its label every frame.
 */
using System;
using UnityEngine;
using Subsystems.Advertisement;



public class ShopPanelController : PanelController
{
    public UIScrollView m_ScrollView;
    /// <summary>
    /// Found in Awake as the first UITable under the scroll view; every cell and label is added as
    /// a child of it.
    /// </summary>
    UITable m_Table;
    public UILabel m_AreaTitle;

    public GameObject upgradeCellPreFab;
    public GameObject inAppCellPreFab;
    public GameObject consumableCellPreFab;
    public GameObject labelCellPreFab;
    public GameObject restorePurchasesCellPreFab;
    public GameObject rewardWatchVideoCellPrefab;
    public GameObject rewardFollowLinkCellPrefab;
    public GameObject rewardRateBreaklooseCellPrefab;

    public UISprite m_BoostsButton;
    public UISprite m_ShopButton;
    public UISprite m_EarnButton;

    public  UILabel m_CoinsValue;
    private ShopType m_Type;

    public WaitWindow m_WaitWindow;
   

    /// <summary>
    /// Promotional rows kept so their claim callbacks can destroy exactly that row; each stays null
    /// when its row was not built.
    /// </summary>
    GameObject m_FreeStarterPack = null;
    GameObject m_FreeRemoveAds = null;
    GameObject m_FreeDoubleCoins = null;



    protected override void Awake()
    {
        base.Awake();

        m_Table = m_ScrollView.gameObject.GetComponentInChildren<UITable>();
    }

    /// <summary>
    /// The prefabs are deactivated only after ScrollViewWidget has cloned them, so clones keep
    /// whatever active state the prefab had at copy time; the shown cell Init methods and AddLabel
    /// switch their clones on.
    /// </summary>
    public void Init(ShopType type)
    {
        m_Type = type;
        ScrollViewWidget();
        
        upgradeCellPreFab.SetActive(false);
        inAppCellPreFab.SetActive(false);
        consumableCellPreFab.SetActive(false);
        labelCellPreFab.SetActive(false);
        restorePurchasesCellPreFab.SetActive(false);
        rewardWatchVideoCellPrefab.SetActive(false);
        rewardFollowLinkCellPrefab.SetActive(false);
        rewardRateBreaklooseCellPrefab.SetActive(false);

        UpdateButtons(m_Type);
    }

    /// <summary>
    /// The current tab's button gets the white sprite and loses its collider so it cannot be
    /// clicked again; the other two get the black sprite and stay clickable.
    /// </summary>
    private void UpdateButtons(ShopType type)
    {
        switch(type)
        {
            case ShopType.Boosts:
                m_BoostsButton.gameObject.GetComponent<UIButton>().normalSprite = "button_white";
                m_ShopButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
                m_EarnButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";

                m_BoostsButton.collider.enabled = false;
                m_ShopButton.collider.enabled = true;
                m_EarnButton.collider.enabled = true;

                m_AreaTitle.text = Localization.Get("ShopBoosts");
                break;
            case ShopType.Shop:
                m_BoostsButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
                m_ShopButton.gameObject.GetComponent<UIButton>().normalSprite = "button_white";
                m_EarnButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";

                m_BoostsButton.collider.enabled = true;
                m_ShopButton.collider.enabled = false;
                m_EarnButton.collider.enabled = true;


                m_AreaTitle.text = Localization.Get("ShopBuyCoins");
                break;
            case ShopType.EarnCoins:
                m_BoostsButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
                m_ShopButton.gameObject.GetComponent<UIButton>().normalSprite = "button_black";
                m_EarnButton.gameObject.GetComponent<UIButton>().normalSprite = "button_white";

                m_BoostsButton.collider.enabled = true;
                m_ShopButton.collider.enabled = true;
                m_EarnButton.collider.enabled = false;

                m_AreaTitle.text = Localization.Get("ShopEarnCoins");
                break;
        }

    }
    /// <summary>
    /// Appends rows for m_Type and then lays out the table. Only the earn tab removes old rows
    /// itself, so on the other tabs the caller has to Clear the table first, as the tab clicks and
    /// claim callbacks do.
    /// </summary>
    private void ScrollViewWidget()
    {
        if (m_Type == ShopType.Boosts)
        {

            AddLabel("SpecialDeal");


            // Each freebie needs its claim flag, which defaults to 1 and is set to 0 once claimed;
            // the double-coins and remove-ads rows also need the PrefsKey.FreeDoubleCoins value to
            // be 1.
            if(PlayerPrefs.GetInt("ClaimFreeDoubleCoins", 1) == 1)
            {
                if(PlayerPrefs.GetInt(PrefsKey.FreeDoubleCoins, 0) == 1)
                {
                    // Packing today's UTC date as yyyyMMdd gives an integer whose numeric order
                    // matches calendar order, so a plain range check tests a fixed promotional
                    // window.
                    int dateInt = int.Parse(DateTime.UtcNow.ToString("yyyyMMdd"));
                    if (dateInt >= 20150403 && dateInt <= 20150419)
                    {
                        m_FreeDoubleCoins = NGUITools.AddChild(m_Table.gameObject, rewardWatchVideoCellPrefab);
                        m_FreeDoubleCoins.GetComponent<RewardWatchVideoCell>().Init(RewardType.FreeDoubleCoins, 1, Localization.Get("FreeDoubleCoins"), Localization.Get("FreeDoubleCoinsDesc"), OnRewardFreeDoubleCoins);
                    }
                }
            }

            if(PlayerPrefs.GetInt("ClaimRemoveAds", 1) == 1)
            {
                if(PlayerPrefs.GetInt(PrefsKey.FreeDoubleCoins, 0) == 1)
                {
                    int dateInt = int.Parse(DateTime.UtcNow.ToString("yyyyMMdd"));
                    if (dateInt >= 20150403 && dateInt <= 20150405)
                    {
                        m_FreeRemoveAds = NGUITools.AddChild(m_Table.gameObject, rewardWatchVideoCellPrefab);
                        m_FreeRemoveAds.GetComponent<RewardWatchVideoCell>().Init(RewardType.RemoveAds, 1, Localization.Get("RemoveAds"), Localization.Get("RemoveAdsDesc"), OnRewardRemoveAds);
                    }
                }
            }
            

            if(PlayerPrefs.GetInt("ClaimFreeStarterPack", 1) == 1)
            {
                int dateInt = int.Parse(DateTime.UtcNow.ToString("yyyyMMdd"));
                if (dateInt >= 20150403 && dateInt <= 20150405)
                {
                    m_FreeStarterPack = NGUITools.AddChild(m_Table.gameObject, rewardWatchVideoCellPrefab);
                    m_FreeStarterPack.GetComponent<RewardWatchVideoCell>().Init(RewardType.StarterPack, 1, Localization.Get("PromotionalPack"), Localization.Get("PromotionalPackDesc"), OnRewardStarterPack);                    
                }
            }            

            // These two packs are shown on this tab and skipped on the Shop tab.
            var doubleCoinsItem = game.inAppPurchases.GetPurchasableItemById("com.breakloose.doublecoins");
            GameObject doubleCoinsCell = NGUITools.AddChild(m_Table.gameObject, inAppCellPreFab);
            InAppCell doubleCoinsIapCell = doubleCoinsCell.GetComponent<InAppCell>();
            doubleCoinsIapCell.Init(doubleCoinsItem);

            var starterPackItem = game.inAppPurchases.GetPurchasableItemById("com.breakloose.starterpack");
            GameObject starterPackCell = NGUITools.AddChild(m_Table.gameObject, inAppCellPreFab);
            InAppCell starterPackIapCell = starterPackCell.GetComponent<InAppCell>();
            starterPackIapCell.Init(starterPackItem);

            // Upgrades y consumibles
            Type lastShopItemType = null;
            // A heading is added whenever the item kind differs from the previous item, so a run
            // of consumables or of upgrades shares one heading; an order that alternates kinds
            // repeats headings, and items of neither kind are skipped without resetting the run.
            foreach (ShopItem shopItem in ShopItems.GetShopItems())
            {
                if (shopItem is ShopItemConsumable )
                {
                    if (lastShopItemType != typeof(ShopItemConsumable))
                    {
                        AddLabel("Consumables");
                    }
                    lastShopItemType = typeof(ShopItemConsumable);

                    var consumableCell = NGUITools.AddChild(m_Table.gameObject, consumableCellPreFab);
                    ConsumableCell uiController = consumableCell.GetComponent<ConsumableCell>();
                    uiController.Init(this, shopItem as ShopItemConsumable);
                }
                else if (shopItem is ShopItemUpgrade)
                {
                    if (lastShopItemType != typeof(ShopItemUpgrade))
                    {
                        AddLabel("Boosts");
                    }
                    lastShopItemType = typeof(ShopItemUpgrade);
                    var upgradeCell = NGUITools.AddChild(m_Table.gameObject, upgradeCellPreFab);
                    UpgradeCell uiController = upgradeCell.GetComponent<UpgradeCell>();
                    uiController.Init(this, shopItem as ShopItemUpgrade);
                }
            }
        }
        else if (m_Type == ShopType.Shop)
        {
            
            AddLabel("SpecialPacks");
            // Every purchasable item except the two packs shown on the boosts tab gets an in-app
            // cell.
            foreach (PurchasableItem item in game.inAppPurchases.AllPurchasableItems())
            {
                if(item.Id == "com.breakloose.starterpack")
                    continue;
                if(item.Id == "com.breakloose.doublecoins")
                    continue;
                var cell = NGUITools.AddChild(m_Table.gameObject, inAppCellPreFab);
                InAppCell iapCell = cell.GetComponent<InAppCell>();
                iapCell.Init(item);
                
            }
            // The restore purchases row is added after all the packs, so it comes last in the
            // table.
            var restorePurchases = NGUITools.AddChild(m_Table.gameObject, restorePurchasesCellPreFab);
            RestorePurchasesCell restorePurchasesCell = restorePurchases.GetComponent<RestorePurchasesCell>();
            restorePurchasesCell.Init();
        }
        else if (m_Type == ShopType.EarnCoins)
        {
            // showedRewardRow becomes true when any earn row is shown; only when it stays false
            // does the "come back later" label appear.
            bool showedRewardRow = false;
            // Eliminar lo q hay en la tabla
            int childCount = m_Table.transform.childCount;
            // Walks from the last child down so destroying does not shift indexes still to visit;
            // index 0 and inactive children are left alone. Destroy only takes effect at the end
            // of the frame, so the rows are also deactivated at once while new rows are added
            // beside them.
            for(int i = childCount-1; i > 0 ; i--)
            {
                var child = m_Table.transform.GetChild(i);
                if (child.gameObject.activeSelf == true)
                {
                    child.gameObject.SetActive(false);
                    GameObject.Destroy(child.gameObject);
                }
            }

            // At most one video row is added: the energy-drink video is offered first, and the
            // coins video only when that one is not available. Both checks pass false here; the
            // matching callbacks call them with true.
            if (PersistentConditions.CanWatchEarnCoinsVideo(false))
            {
                AddLabel("DailyRewards");

                var videoCell = NGUITools.AddChild(m_Table.gameObject, rewardWatchVideoCellPrefab);
                RewardWatchVideoCell controller = videoCell.GetComponent<RewardWatchVideoCell>();
                controller.Init(RewardType.EnergyDrink, Constants.PC_EARN_REWARD, "SponsoredVideo", "Watch", OnWatchVideoForDrinks);
                showedRewardRow = true;
            }
            else if (PersistentConditions.CanWatchGameOverVideo(false))
            {
                AddLabel("DailyRewards");

                var videoCell = NGUITools.AddChild(m_Table.gameObject, rewardWatchVideoCellPrefab);
                RewardWatchVideoCell controller = videoCell.GetComponent<RewardWatchVideoCell>();
                controller.Init(RewardType.Coins, Constants.PC_DEATHVIDEO_REWARD, "SponsoredVideo", "Watch", OnWatchVideoForCoins);
                showedRewardRow = true;
            }
            bool haveShowedUnique = false;
            // The UniqueRewards heading is added once, by whichever of the two follow-link rows or
            // the rate row is built first.
            if(PersistentConditions.CanFollowLink("LikeBreakloose", false))
            {
                AddLabel("UniqueRewards");
                haveShowedUnique = true;
                GameObject followLinkCell = NGUITools.AddChild(m_Table.gameObject, rewardFollowLinkCellPrefab);
                RewardFollowLinkCell followLinkCellController = followLinkCell.GetComponent<RewardFollowLinkCell>();
                followLinkCellController.Init(RewardType.Coins, Constants.PC_FOLLOW_LINK_REWARD,"LikeBreakloose", "Like", "https://social.example/game-page", OnLikeBreakloose);
                showedRewardRow = true;
            }

            if (PersistentConditions.CanFollowLink("LikeBelvelin", false))
            {
                if(haveShowedUnique == false)
                {
                    AddLabel("UniqueRewards");
                    haveShowedUnique = true;
                }
                GameObject followLinkCell = NGUITools.AddChild(m_Table.gameObject, rewardFollowLinkCellPrefab);
                RewardFollowLinkCell followLinkCellController = followLinkCell.GetComponent<RewardFollowLinkCell>();
                followLinkCellController.Init(RewardType.Coins, Constants.PC_FOLLOW_LINK_REWARD, "LikeBelvelin", "Like", "https://social.example/studio-page", OnLikeBelvelin);
                showedRewardRow = true;                    
            }
            
            // GetInt with no default returns 0 for a missing key, so the rate row also shows when
            // the key has never been set.
            if (PlayerPrefs.GetInt(PrefsKey.Rates) == 0){
                
                if(haveShowedUnique == false)
                {
                    AddLabel("UniqueRewards");
                    haveShowedUnique = true;
                }

                GameObject rateBreaklooseCell = NGUITools.AddChild(m_Table.gameObject, rewardRateBreaklooseCellPrefab);
                RewardRateBreakloosekCell rateBreaklooseController = rateBreaklooseCell.GetComponent<RewardRateBreakloosekCell>();
                rateBreaklooseController.Init(RewardType.Coins, Constants.PC_RATE_REWARD, "Rate", "GetReward", OnRateBreakloose);
                showedRewardRow = true;
            }


            if(showedRewardRow == false)
            {
                AddLabel("BackLater");
            }
        }
        
        // Lays out the rows just added and moves the scroll view back to the start of its content.
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
    }


    /// <summary>
    /// Skips failures and a repeat claim once the flag is 0. Otherwise it removes the row
    /// immediately so it is gone before the table is rebuilt, saves the flag, grants the reward and
    /// rebuilds the boosts tab from a cleared table.
    /// </summary>
    void OnRewardFreeDoubleCoins(bool success)
    {
        if (success)
        {
            if(PlayerPrefs.GetInt("ClaimFreeDoubleCoins", 1) == 0)
                return;

            DestroyImmediate(m_FreeDoubleCoins);
            PlayerPrefs.SetInt("ClaimFreeDoubleCoins", 0);
            PlayerPrefs.Save();

            BaseData.inventory.TempCoin();
            GA.API.Design.NewEvent("EarnCoins:ClaimFreeDoubleCoins", 1f);
            // YouReceive is filled with the reward's localized name as {0} and "!" as {1}, while
            // the video rewards fill the same string with a count and an item name.
            Game.GetGame().notifications.Show("com.breakloose.doublecoins", string.Format(Localization.Get("YouReceive"), Localization.Get("FreeDoubleCoins"), "!"), 4, "mike_Hey");
            Clear(m_Table.gameObject);
            ScrollViewWidget();
        }
    }


    void OnRewardRemoveAds(bool success)
    {
        if(success)
        {
            if(PlayerPrefs.GetInt("ClaimRemoveAds", 1) == 0)
                return;

            // Besides the flag, this claim only logs the event and shows the notification; no
            // inventory call is made.
            DestroyImmediate(m_FreeRemoveAds);
            PlayerPrefs.SetInt("ClaimRemoveAds", 0);
            PlayerPrefs.Save();           

            GA.API.Design.NewEvent("EarnCoins:ClaimRemoveAds", 1f);
            Game.GetGame().notifications.Show("block-ads", string.Format(Localization.Get("YouReceive"), Localization.Get("RemoveAds"), "!"), 4, "mike_Hey");
            Clear(m_Table.gameObject);
            ScrollViewWidget();
        }
    }

    void OnRewardStarterPack(bool success)
    {
        if (success)
        {
            if(PlayerPrefs.GetInt("ClaimFreeStarterPack", 1) == 0)
                return;

            // Same claim order as the double-coins reward, but the grant here is a fixed amount of
            // coins and instant rage.
            DestroyImmediate(m_FreeStarterPack);
            PlayerPrefs.SetInt("ClaimFreeStarterPack", 0);            
            PlayerPrefs.Save();

            BaseData.inventory.CreditCoins(6000);
            BaseData.inventory.CreditInstantRage(30);
            GA.API.Design.NewEvent("EarnCoins:ClaimStarterPack", 1f);
            Game.GetGame().notifications.Show("com.breakloose.starterpack", string.Format(Localization.Get("YouReceive"), Localization.Get("PromotionalPack"), "!"), 4, "mike_Hey");
            Clear(m_Table.gameObject);
            ScrollViewWidget();
        }
    }
    /// <summary>
    /// The availability check is called with true before success is examined, so it runs after
    /// failed videos as well; the earn tab then rebuilds and clears its own old rows first.
    /// </summary>
    void OnWatchVideoForDrinks(bool success)
    {
        PersistentConditions.CanWatchEarnCoinsVideo(true);
        if (success)
        {
            
            BaseData.inventory.CreditInstantRage(Constants.PC_EARN_REWARD);
            Game.GetGame().notifications.Show("shop_icon_drink", string.Format(Localization.Get("YouReceive"), Constants.PC_EARN_REWARD, Localization.Get("EnergyDrinks")), 3, "mike_Hey");
                
            GA.API.Design.NewEvent("EarnCoins:VideoWatch:EnergyDrinks", 1f);
        }
        ScrollViewWidget();
    }

    void OnWatchVideoForCoins(bool success)
    {
        PersistentConditions.CanWatchGameOverVideo(true);

        if (success)
        {
            BaseData.inventory.CreditCoins(Constants.PC_DEATHVIDEO_REWARD);
            Game.GetGame().notifications.Show("com.breakloose.coinspack10000", string.Format(Localization.Get("YouReceive"), Constants.PC_DEATHVIDEO_REWARD, Localization.Get("Coins")), 3, "mike_Hey");

            GA.API.Design.NewEvent("EarnCoins:VideoWatch:Coins", 1f);
        }

        ScrollViewWidget();
    }

    /// <summary>
    /// Rate and like rows pass no success flag; these handlers only log and rebuild, so whether
    /// those rows go away depends on the checks in ScrollViewWidget.
    /// </summary>
    void OnRateBreakloose()
    {
        GA.API.Design.NewEvent("EarnCoins:Rate:BreakLoose", 1f);
        ScrollViewWidget();
    }
    void OnLikeBreakloose()
    {
        GA.API.Design.NewEvent("EarnCoins:Like:BreakLoose", 1f);
        ScrollViewWidget();
    }
    void OnLikeBelvelin()
    {
        GA.API.Design.NewEvent("EarnCoins:Like:Belvelin", 1f);
        ScrollViewWidget();
    }

    /// <summary>
    /// The clone is switched on explicitly because Init deactivates labelCellPreFab, which makes
    /// every later clone start inactive.
    /// </summary>
    public void AddLabel(string title)
    {
        GameObject cell = NGUITools.AddChild(m_Table.gameObject, labelCellPreFab);
        LabelCell uiController = cell.GetComponent<LabelCell>();
        uiController.gameObject.SetActive(true);
        uiController.Init(title);
    }
    /// <summary>
    /// Refreshing every frame shows coin changes from purchases and rewards without any explicit
    /// update call.
    /// </summary>
    void Update()
    {      
        m_CoinsValue.text = BaseData.inventory.GetCoins().ToString();
    }
    public void OnHomeBtnClick()
    {
        GuiController.NewOpenMainPanel();
        GA.API.Design.NewEvent("Shop:HomeButton", 1f);
    }
    /// <summary>
    /// The table is cleared before the panel object is handed to Pool.DropObject, so a later Init
    /// starts from an empty table.
    /// </summary>
    public void OnCloseButtonClick()
    {
        GuiController.NewOpenMainPanel();
        GA.API.Design.NewEvent("Shop:CloseButton", 1f);
        Clear(m_Table.gameObject);
        Pool.DropObject(gameObject);
    }
    /// <summary>
    /// Clears the rows on close so the next opening does not append to the old ones.
    /// </summary>
    public override void OnClose()
    {
        Clear(m_Table.gameObject);
        base.OnClose();
    }

    /// <summary>
    /// Each tab button clears the table, rebuilds it for its tab through Init and logs which tab
    /// was chosen.
    /// </summary>
    public void OnBoostsBtnClick()
    {
        Clear(m_Table.gameObject);
        Init(ShopType.Boosts);
        GA.API.Design.NewEvent("Shop:Boosts", 1f);
    }

    public void OnShopBtnClick()
    {
        Clear(m_Table.gameObject);
        Init(ShopType.Shop);
        GA.API.Design.NewEvent("Shop:InApps", 1f);
    }

    public void OnShopEarnClick()
    {
        Clear(m_Table.gameObject);
        Init(ShopType.EarnCoins);
        GA.API.Design.NewEvent("Shop:EarnCoins", 1f);
    }

    /// <summary>
    /// The back button behaves like the close button.
    /// </summary>
    public override void OnAndroidBackButton()
    {
        OnCloseButtonClick();
    }
}

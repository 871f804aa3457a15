/*
 * Upgrade purchase flow: a successful debit raises the level and resets the player's powerup
 * timers, and a failed debit offers coins.
 */
using UnityEngine;

public abstract class ShopItemUpgrade : ShopItem
{
	public abstract int GetLevel();
	public abstract void SetLevel(int level);

    public override void Buy()
    {
        if( BaseData.inventory.DebitCoins( GetCost(), Util.MissionCompleteContinueCallback.Boost ) )
        {
			// These are logged before Increase, so GetLevel and GetCost still report the level
			// bought from and the price paid.
			GA.API.Design.NewEvent("Upgrade:" + GetTitle(), GetLevel());
			GA.API.Design.NewEvent("CoinSpend:Upgrade:"+GetTitle(), GetCost());
            Increase();
            Game.GetGame().player.powerups.ResetPowerupsTime();
        }
        else
        {
            BuyCoins();
        }
    }

    private void Increase()
    {
    	int level = GetLevel();
        if(level < ShopItem.GetMaxLevel())
        {
        	SetLevel(level+1);
        }
    }
}

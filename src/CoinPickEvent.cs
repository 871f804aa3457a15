/// <summary>
/// Coin pickup event: Setup stores the amount and returns the same instance for chaining, and
/// handling it plays the coin sound and the animator's coin-pick effect.
/// </summary>
public class CoinPickEvent : BreakLooseEvent
{
    //! Amount of coins that player picked up
    private int amount;

    public CoinPickEvent() : base() {}

    public CoinPickEvent Setup(int amount)
    {
        this.amount = amount;
        return this;
    }

    public int GetAmount()
    {
        return this.amount;
    }

    public override void UpdateSound()
    {
        Sound.PlayCoin();
    }

    public override void UpdateParticleSystem(PlayerAnimator playerAnimator)
    {
        playerAnimator.OnCoinPick();
    }
}

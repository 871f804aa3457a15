/// <summary>
/// Carries an amount of spent coins; Setup stores it and returns the instance, and it overrides no
/// sound or particle handling.
/// </summary>
public class CoinSpentEvent : BreakLooseEvent
{
    private int amount;

    public CoinSpentEvent() : base() {}

    public CoinSpentEvent Setup(int _amount)
    {
        this.amount = _amount;
        return this;
    }

    public int GetAmount()
    {
        return this.amount;
    }
}

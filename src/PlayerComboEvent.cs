/*
 * Carries the ZombieKillerTitle reached by a combo, in a public field that Setup sets.
 */
using Database;

public class PlayerComboEvent : BreakLooseEvent
{
    public ZombieKillerTitle m_Combo;

    public PlayerComboEvent () : base () {}

    public PlayerComboEvent Setup(ZombieKillerTitle zkt)
    {
        this.m_Combo = zkt;
        return this;
    }
}

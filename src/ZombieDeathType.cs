/// <summary>
/// Ways a zombie can die: by shot, attack or bump.
/// </summary>
public enum ZombieDeathType
{
    SHOT,
    ATTACK,
	BUMP
}

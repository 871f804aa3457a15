/// <summary>
/// Three zombie kinds, numbered 0 to 2: STATIC, AGRECIVE and REACTIVE.
/// </summary>
public enum ZombieType {
	STATIC = 0,
	AGRECIVE = 1,
	REACTIVE = 2,
}

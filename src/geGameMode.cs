/// <summary>
/// The kind of round being played: none at home, classic from the menus, CashPlay from the deep link.
/// </summary>
public enum geGameMode
{
	none,
	classic,
	CashPlay
}

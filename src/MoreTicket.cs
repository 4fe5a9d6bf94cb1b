/// <summary>
/// One ticket pack of the ticket shop: how many tickets and its price in dollars.
/// </summary>
[System.Serializable]
public class MoreTicket
{
	public int _NoOfTicket;
	public float _Cost;
}

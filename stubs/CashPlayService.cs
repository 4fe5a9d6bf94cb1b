// Stand-in for the cash-play tournament service: it keeps each score it is handed, in order.
using System.Collections.Generic;

public static class CashPlayService
{
	public static List<int> SubmittedScores = new List<int>();

	public static void SubmitScore(int pScore)
	{
		SubmittedScores.Add(pScore);
	}
}

using UnityEngine;

/// <summary>
/// Race data shared by RankingCalculator, checkpoint and HorseMover for the eight racers: index 0
/// is the player, 1-7 the rivals.
/// </summary>
public class rank : MonoBehaviour {
	public int[] horses = new int[8];
	public int[] temphorses = new int[8];
	public int[] myrank = new int[8];
	public int[] lapcount = new int[8];
	public int ranking;
}

using UnityEngine;

public class PlayerTurnController : MonoBehaviour {
	public PlayerScore ScorePlayer01 = new PlayerScore();
	public PlayerScore ScorePlayer02 = new PlayerScore();
	
	// 0 or 1: player one's turn, else player two's
	public int TurnIndex;
}

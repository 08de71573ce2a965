/*
 * Fills the end-of-match result screen from the scores in gameFlowController.playerTurnController
 * and pays the player coins for the result. Each build method first switches between the
 * single-player and two-player panels, then copies per-zone counts and totals into that panel's
 * labels. It then passes a score to calculateAndCreditPlayerBonus, which converts it into coins
 * using the saved shirt level, adds them to the saved balance and reports them to a leaderboard.
 * The coin label is read back from storage after that credit, so it already includes the new
 * coins.
 */
using UnityEngine;

public class ScoreScreenManager : MonoBehaviour {
	#region Components declaration
	public GameFlowController gameFlowController;
	/* ####### Components Single Player #######*/
	public GameObject singleScreen;
	public GameObject twoPlayersScreen;
	/* ####### Components Single ENDS #######*/
	public GameObject btnTwitter;
	public GameObject btnFacebook;
	
	/// <summary>
	/// Coin balance labels for the two panels; each is filled only after the bonus has been saved,
	/// so it shows the updated balance.
	/// </summary>
	public SpriteText label_Coins;
	public SpriteText label_Coins_Multiplayer;
	
	/* ####### Components Scores Single Players #######*/
	public SpriteText label_Goals_single;
	public SpriteText label_TotalScore_single;
	
	public SpriteText label_BottomMid_single;
	public SpriteText label_TopMid_single;
	public SpriteText label_RightLeftSides_single;
	public SpriteText label_TopCorner_single;
	
	public SpriteText label_Kicks_single;
	
	public SpriteText label_coins_earned;
	public SpriteText label_bonus_single;
	
	public SpriteText label_coins_earned_multiplayer;
	
	/* ####### Components Scores Single Players ENDS #######*/
	/* ####### Components Scores Player 01 #######*/
	public SpriteText label_Goals_player01;
	public SpriteText label_TotalScore_player01;
	
	public SpriteText label_BottomMid_player01;
	public SpriteText label_TopMid_player01;
	public SpriteText label_RightLeftSides_player01;
	public SpriteText label_TopCorner_player01;
	
	public SpriteText label_Kicks_player01;
	
	public SpriteText label_bonus_player01;
	/* ####### Components Scores Player 01 ENDS #######*/
	/* ####### Components Scores Player 02 #######*/
	public SpriteText label_Goals_player02;
	public SpriteText label_TotalScore_player02;
	
	public SpriteText label_BottomMid_player02;
	public SpriteText label_TopMid_player02;
	public SpriteText label_RightLeftSides_player02;
	public SpriteText label_TopCorner_player02;
	
	public SpriteText label_Kicks_player02;
	
	public SpriteText label_bonus_player02;
	/* ####### Components Scores Player 02 ENDS #######*/
	#endregion
	
	#region Methods
	void Start() {
		
	}
	
	/// <summary>
	/// Shows only the single-player panel, fills its labels from player one's score, credits the
	/// coin bonus, logs analytics and submits the score to the mode's leaderboard.
	/// </summary>
	public void buildSinglePlayerScoreScreen()
	{
		enableScreen(singleScreen, true);
		enableScreen(twoPlayersScreen, false);
		
		label_Goals_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Goals.ToString();
		label_Kicks_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Kicks.ToString();
		label_TopCorner_single.Text = gameFlowController.playerTurnController.ScorePlayer01.TopCorner.ToString();
		label_TopMid_single.Text = gameFlowController.playerTurnController.ScorePlayer01.TopMiddle.ToString();
		label_BottomMid_single.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomMiddle.ToString();
		label_RightLeftSides_single.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomCorner.ToString();
		label_TotalScore_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Score.ToString();
		
		// Must run before the coin label below is filled, because it saves the new balance that
		// the label reads back.
		calculateAndCreditPlayerBonus(gameFlowController.playerTurnController.ScorePlayer01.Score, label_coins_earned);
		
		
						
		// The analytics value is the score in whole hundreds by integer division, e.g. 1234
		// becomes 12.
		Google.analytics.logEvent("Score Screen", "Score", gameFlowController.CurrentGameMode.ToString(), (gameFlowController.playerTurnController.ScorePlayer01.Score / 100).ToString());
		
		//Show coins
		label_Coins.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
		
		// Paid builds submit to a separate leaderboard whose ID is the game mode name plus Deluxe.
		if(Constants.isPaid){
			gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString() + "Deluxe", gameFlowController.playerTurnController.ScorePlayer01.Score);
		}
		else{
			gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString(), gameFlowController.playerTurnController.ScorePlayer01.Score);
		}
	}
	
	
	/// <summary>
	/// Shows only the two-player panel and fills both players' labels; no match-score leaderboard
	/// entry is submitted here, only the coins-earned one inside the bonus credit.
	/// </summary>
	public void buildTwoPlayersScoreScreen() 
	{
		enableScreen(singleScreen, false);
		enableScreen(twoPlayersScreen, true);
		
		// player01 score details
		label_Goals_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Goals.ToString();
		label_Kicks_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Kicks.ToString();
		label_TopCorner_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.TopCorner.ToString();
		label_TopMid_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.TopMiddle.ToString();
		label_BottomMid_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomMiddle.ToString();
		label_RightLeftSides_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomCorner.ToString();
		label_TotalScore_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Score.ToString();
		
		// player02 score details
		label_Goals_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Goals.ToString();
		label_Kicks_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Kicks.ToString();
		label_TopCorner_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.TopCorner.ToString();
		label_TopMid_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.TopMiddle.ToString();
		label_BottomMid_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.BottomMiddle.ToString();
		label_RightLeftSides_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.BottomCorner.ToString();
		label_TotalScore_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Score.ToString();
		
		//BONUS
		int scorePlayer01 = gameFlowController.playerTurnController.ScorePlayer01.Score;
		int scorePlayer02 = gameFlowController.playerTurnController.ScorePlayer02.Score;
		// The bonus is paid once on the combined score, e.g. 800 and 600 give 1400 before the
		// shirt percentage is applied.
		int scoreTwoPlayers = scorePlayer01 + scorePlayer02;
		
		calculateAndCreditPlayerBonus(scoreTwoPlayers, label_coins_earned_multiplayer);
		
		Google.analytics.logEvent("Score Screen", "Score", gameFlowController.CurrentGameMode.ToString(), ((scorePlayer01 + scorePlayer02) / 100).ToString());
		
		//Show coins
		label_Coins_Multiplayer.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
	}
	
	/// <summary>
	/// Turns a score into coins as a percentage given by the saved shirt level, shows the amount
	/// and percentage, adds the coins to the stored balance and submits them to a per-mode
	/// leaderboard. It writes all three bonus labels whichever panel is showing, so every one must
	/// be assigned.
	/// </summary>
	private void calculateAndCreditPlayerBonus(int score, SpriteText labelCoins)
	{
		// The saved shirt level indexes Constants.shirtLevelLoot directly, so it must stay within
		// that table's bounds.
		int bonus = Constants.shirtLevelLoot[GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString())];
		float bonusFraction = bonus / 100f;
		// Floor drops the fraction: with a table entry of 20 and a score of 1234, 1234 × 0.2 =
		// 246.8 gives 246 coins; a score of 0 earns nothing.
		int coinsEarned = Mathf.FloorToInt(score * bonusFraction);
		
		
		labelCoins.Text = "+ "+coinsEarned;
		label_bonus_single.Text = bonus + "%"; 
		label_bonus_player01.Text = bonus + "%"; 
		label_bonus_player02.Text = bonus + "%"; 
		
		int finalCoinValue = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString());
		finalCoinValue = finalCoinValue + coinsEarned;
		
		GameFlowController.SaveData(PlayerPrefsKeys.Coins.ToString(), finalCoinValue);
		// Paid builds report to the mode name plus CoinsEarnedDeluxe, others to the mode name plus
		// CoinsEarned.
		if(Constants.isPaid){
			gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString()+"CoinsEarnedDeluxe", coinsEarned);
		}
		else{
			gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString()+"CoinsEarned", coinsEarned);
		}
	}
	
	/// <summary>
	/// Recursively sets the active flag on every descendant depth first, then on obj itself, so a
	/// whole panel tree is switched on or off together.
	/// </summary>
	void enableScreen(GameObject obj, bool enable)
	{
		for(int i = 0; i < obj.transform.childCount; i++)
		{
			Transform tempChild = obj.transform.GetChild(i);
			tempChild.gameObject.active = enable;
			if(tempChild.childCount > 0)
			{
				enableScreen(tempChild.gameObject, enable);
			}
		}
		obj.active = enable;
	}
	#endregion
}

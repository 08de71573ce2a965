/*
 * Checks the score screens, the social sign-in and leaderboards, the coin debit and item counts,
 * and the store items' displays against the scene each SceneTest builds. The expected numbers come
 * from Constants: the shirt bonus from shirtLevelLoot and the upgrade price from its doubling
 * rule.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Fills a PlayerScore in the order of the score-screen labels: goals, kicks, the four target
	/// areas, then the total.
	/// </summary>
	void Player(PlayerScore score, int goals, int kicks, int topCorner, int topMiddle, int bottomMiddle, int bottomCorner, int total)
	{
		score.Goals = goals; score.Kicks = kicks; score.TopCorner = topCorner; score.TopMiddle = topMiddle;
		score.BottomMiddle = bottomMiddle; score.BottomCorner = bottomCorner; score.Score = total;
	}

	[Theory]
	[InlineData(false, "")]
	[InlineData(true, "Deluxe")]
	public void SinglePlayerScoreScreenShowsAndCreditsTheBonus(bool paid, string edition)
	{
		Constants.isPaid = paid;
		Save(PlayerPrefsKeys.Coins, 100);
		// Shirt level 2 picks shirtLevelLoot[2] = 15, so the 1000 score earns 1000 * 15 / 100 =
		// 150 coins, and the 100 saved become 250.
		Save(PlayerPrefsKeys.ShirtLevel, 2);
		scene.game.CurrentGameMode = GameMode.SuddenDeath;
		Player(scene.game.playerTurnController.ScorePlayer01, 3, 5, 1, 2, 0, 0, 1000);
		scene.score.buildSinglePlayerScoreScreen();

		ScoreScreenManager s = scene.score;
		Assert.Equal(new[] { "3", "5", "1", "2", "0", "0", "1000" }, new[] { s.label_Goals_single.Text, s.label_Kicks_single.Text,
			s.label_TopCorner_single.Text, s.label_TopMid_single.Text, s.label_BottomMid_single.Text, s.label_RightLeftSides_single.Text, s.label_TotalScore_single.Text });
		Assert.Equal("15%", s.label_bonus_single.Text);
		Assert.Equal("+ 150", s.label_coins_earned.Text);
		Assert.Equal("250", s.label_Coins.Text);
		Assert.Equal(250, Saved(PlayerPrefsKeys.Coins));
		Assert.True(Shown("singleScreen") && Shown("label_Goals_single") && !Shown("twoPlayersScreen"));
		// Paid builds submit to leaderboard names with "Deluxe" appended; carriage returns are
		// stripped so the newline in the match works on any platform.
		Assert.Contains("Submitting Score 1000 to leaderboard SuddenDeath" + edition + "\n", log.ToString().Replace("\r", ""));
		Assert.Contains("Submitting Score 150 to leaderboard SuddenDeathCoinsEarned" + edition + "\n", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void TwoPlayersScoreScreenCreditsTheBonusOnBothScores()
	{
		// No shirt level is saved, so level 0 gives 5%: 5% of 900 and of 700 is 45 + 35 = 80
		// coins, added to the 0 saved.
		Player(scene.game.playerTurnController.ScorePlayer01, 3, 5, 1, 1, 0, 1, 900);
		Player(scene.game.playerTurnController.ScorePlayer02, 2, 4, 0, 1, 1, 0, 700);
		scene.score.buildTwoPlayersScoreScreen();

		ScoreScreenManager s = scene.score;
		Assert.Equal(new[] { "3", "5", "1", "1", "0", "1", "900" }, new[] { s.label_Goals_player01.Text, s.label_Kicks_player01.Text,
			s.label_TopCorner_player01.Text, s.label_TopMid_player01.Text, s.label_BottomMid_player01.Text, s.label_RightLeftSides_player01.Text, s.label_TotalScore_player01.Text });
		Assert.Equal(new[] { "2", "4", "0", "1", "1", "0", "700" }, new[] { s.label_Goals_player02.Text, s.label_Kicks_player02.Text,
			s.label_TopCorner_player02.Text, s.label_TopMid_player02.Text, s.label_BottomMid_player02.Text, s.label_RightLeftSides_player02.Text, s.label_TotalScore_player02.Text });
		Assert.Equal("+ 80", s.label_coins_earned_multiplayer.Text);
		Assert.Equal("80", s.label_Coins_Multiplayer.Text);
		Assert.Equal("5%", s.label_bonus_player02.Text);
		Assert.True(Shown("twoPlayersScreen") && !Shown("singleScreen"));
	}

	[Fact]
	public void SocialPlatformSignsInAndShowsTheScoresSubmitted()
	{
		// Sign-in happens while the scene is built, so its log line is already there.
		Assert.Contains("Authenticated", log.ToString());
		scene.game.SocialWrapper.SubmitScore("BeatTheClock", 4321);
		// The lower second score must not replace 4321, because each leaderboard keeps its best.
		scene.game.SocialWrapper.SubmitScore("BeatTheClock", 12);
		scene.game.SocialWrapper.ShowLeaderboards();
		Assert.Contains("Leaderboard BeatTheClock: 4321", log.ToString());
	}

	[Fact]
	public void CoinsAreDebitedOnlyWhenTheyCoverThePrice()
	{
		Assert.Equal(0, Saved(PlayerPrefsKeys.Coins));
		Save(PlayerPrefsKeys.Coins, 300);
		// 301 is refused and the balance stays; exactly 300 is allowed and leaves 0.
		Assert.False(GameFlowController.debitCoins(301));
		Assert.Equal(300, Saved(PlayerPrefsKeys.Coins));
		Assert.True(GameFlowController.debitCoins(300));
		Assert.Equal(0, Saved(PlayerPrefsKeys.Coins));
		// addItem adds onto the saved count, starting from 0, so 2 then 3 make 5.
		GameFlowController.addItem("ExtraTime", 2);
		GameFlowController.addItem("ExtraTime", 3);
		Assert.Equal(5, Saved(PlayerPrefsKeys.ExtraTime));
	}

	[Fact]
	public void StoreItemsShowOwnershipLevelAndNextPrice()
	{
		ManagedItem mode = scene.objects["SuddenDeathMode"].GetComponent<ManagedItem>();
		mode.Check();
		Assert.True(Shown("SuddenDeathMode_buy") && !Shown("SuddenDeathMode_owned"));
		Save(PlayerPrefsKeys.SuddenDeathMode, 1);
		mode.Check();
		Assert.True(!Shown("SuddenDeathMode_buy") && Shown("SuddenDeathMode_owned"));

		Save(PlayerPrefsKeys.ShirtLevel, 2);
		scene.store.shirtItem.refresh();
		Assert.Equal("Level 2", scene.store.shirtItem.label_Level.Text);
		// At level 2 the next price is 250 * 2^3 = 2000.
		Assert.Equal((Constants.PRICE_ShirtLevel * 8).ToString(), scene.store.shirtItem.label_Price.Text);
		Save(PlayerPrefsKeys.ShirtLevel, Constants.MAX_SHIRT_LEVEL);
		scene.store.shirtItem.refresh();
		Assert.Equal("MAX", scene.store.shirtItem.label_Price.Text);
	}
}

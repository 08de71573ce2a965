// The names are the leaderboard names that the score screen submits to.
public enum GameMode { Free, TwoPlayers, SuddenDeath, BeatTheClock };

/// <summary>
/// Names of the saved integers; each key's ToString is its PlayerPrefs key.
/// </summary>
public enum PlayerPrefsKeys { Coins, ExtraKicks, ExtraTime, BallLevel, ShirtLevel, TwoPlayersMode, SuddenDeathMode, BeatTheClockMode, NoAds };

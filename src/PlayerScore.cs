/// <summary>
/// One player's match counts and total, shown on the score screens.
/// </summary>
public class PlayerScore {
	public int Goals;
	public int Kicks;
	public int TopCorner;
	public int TopMiddle;
	public int BottomMiddle;
	public int BottomCorner;
	public int Score;
}

/*
 * Shows an upgrade's saved level and its next price, which doubles with each level: basePrice *
 * 2^(level+1), so a base of 250 reads 500 at level 0, 2000 at level 2, and MAX once the level
 * reaches maxLevel.
 */
using UnityEngine;

// The ball and the shirt in the store.
public class UpgradableItem : MonoBehaviour {
	public PlayerPrefsKeys levelKey;
	public int basePrice;
	public int maxLevel;
	public SpriteText label_Level;
	public SpriteText label_Price;
	
	public void refresh() {
		int level = GameFlowController.LoadData(levelKey.ToString());
		label_Level.Text = "Level " + level;
		if(level < maxLevel)
		{
			label_Price.Text = (basePrice * (int) Mathf.Pow(2, level+1)).ToString();
		}
		else
		{
			label_Price.Text = "MAX";
		}
	}
}

using UnityEngine;

// A store carousel item that is bought once: a mode, No Ads.
public class ManagedItem : MonoBehaviour {
	public PlayerPrefsKeys key;
	public GameObject btnBuy;
	public GameObject ownedSign;
	
	public void Check() {
		bool owned = GameFlowController.LoadData(key.ToString()) > 0;
		GameFlowController.enableGO(btnBuy, !owned);
		GameFlowController.enableGO(ownedSign, owned);
	}
}

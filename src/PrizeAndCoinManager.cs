using UnityEngine;

public class PrizeAndCoinManager : MonoBehaviour
{
	public static PrizeAndCoinManager instance;		//Instance of PrizeAndCoinManager
	public int TotalCoins;							//The coins the player holds
	public int CoinBoxCoins;						//The coins a coin box pays

	void Start ()
	{
		instance = this;
		TotalCoins = PlayerPrefs.GetInt("TotalCoins");
		CoinNumberModified();
	}

	//Pays a collected coin box and saves the total
	public void CoinBoxCollected()
	{
		TotalCoins += CoinBoxCoins;
		PlayerPrefs.SetInt("TotalCoins", TotalCoins);
		CoinNumberModified();
	}

	//Shows the total in this object's text
	public void CoinNumberModified()
	{
		guiText.text = TotalCoins.ToString();
	}
}

using UnityEngine;

public class PurchasePrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Uses one fixed key. Returns "0" when no value has been saved.
	/// </summary>
	public static string GetPurchaseBit()
	{
		string reString = "RecordPurchaseBit"+ 0;
		return PlayerPrefs.GetString(reString, "0");
	}

	public static void SetPurchaseBit(string bit)
	{
		string reString = "RecordPurchaseBit"+ 0;
		PlayerPrefs.SetString(reString, bit);
	}

}

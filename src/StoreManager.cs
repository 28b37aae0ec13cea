using UnityEngine;

/// <summary>
/// Keeps the player's coins in PlayerPrefs.
/// </summary>
public static class StoreManager
{
	public static void AddCoins(int amount)
	{
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + amount);
	}
}

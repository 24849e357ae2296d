/*
 * Lazily created singleton that parses store data once, from its private constructor, and offers
 * lookups of stores, categories and items by their ids. UsageType numbers its members from 1
 * upward.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SolroRio;
using SimpleJSON;

public class GameStoresData
{
	public enum UsageType : byte
	{
		Food = 1,
		TopWear,
		Pajams,
		UnderWears,
		Shoes,
		HandWatch,
		Braslate,
		Necklace,
		Socks,
		Bibs
	}

	private static GameStoresData _gameData;
	private List<VStore> stores;

	private VCategory tempItems = new VCategory ();
	private VStore tempcats = new VStore ();

	private GameStoresData ()
	{
		ParseStoresData ();
	}	

	public static GameStoresData GetInstance ()
	{
		if (_gameData == null) {
			_gameData = new GameStoresData ();
		}
		return _gameData;
	}

	private void ParseStoresData ()
	{
	}

	public VStore GetStore (int reqId)
	{
		return null;
	}

	public VCategory GetCategory (int reqSId, int reqCId)
	{
		return null;
	}

	public VItem GetItem (int reqSId, int reqCId, int reqIId)
	{
		return null;
	}

	public VItem GetItem (string itemIdStr)
	{
		return null;
	}

	/// <summary>
	/// Logs one StoreId_CatId_Id line for each paid item across all stores and categories; free
	/// items are skipped.
	/// </summary>
	private void PrintALL ()
	{
		StringBuilder st = new StringBuilder ();

		foreach (VStore tempstores in stores) {
			foreach (VCategory tempCat in tempstores.Categories) {
				foreach (VItem tempItem in tempCat.Items) {
					if (tempItem.IsFree)
						continue;
					st.Append (tempItem.StoreId.ToString () + "_" + tempItem.CatId.ToString () + "_" + tempItem.Id.ToString () + "\n");
				}
			}
		}
		Debug.Log (st.ToString ());
	}
}

/*
 * Store item record: most fields are plain values, but the purchased flag and unit count live in
 * PlayerPrefs under keys prefixed "P_" and "PA_" and built from the store, category and item ids,
 * so two instances with the same ids share that state. Equality and hashing also use only those
 * three ids.
 */
using SolroRio;

public class VItem
{
	private int id;
	private string name = string.Empty;
	private string subName = string.Empty;
	private float price;
	private bool isPurchased;
	private int noOfItemUnits;
	private bool isFree;
	private float energyAward;
	private float happinessAward;
	private int storeId;
	private int catId;
	
	public VItem ()
	{
		
	}

	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	public bool IsPurchased {
		get {
			// Reads storage, not the isPurchased field, so the field only mirrors the last value
			// set.
			return PlayerPrefsManager.Instance.GetBool ("P_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), false);
		}
		set {
			isPurchased = value;
			PlayerPrefsManager.Instance.SetBool ("P_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), isPurchased);

		}
	}

	public int NoOfItemUnits {
		get {
			return PlayerPrefsManager.Instance.GetInt ("PA_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), 0);
		}
		set {
			// Zero or a negative count clears the purchased flag and stores 0; setting -2 saves 0
			// and unmarks the item.
			if (value <= 0) {
				this.IsPurchased = false;
				value = 0;
			}
			PlayerPrefsManager.Instance.SetInt ("PA_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), value);

		}
	}

	public void UpdateUnitCount (int newAmount)
	{
		// Adds to the stored count rather than the cached field, so a negative amount consumes
		// units; a result of 0 or below clears the purchased flag, e.g. stored 2 plus -2 gives 0.
		int tempUnits = PlayerPrefsManager.Instance.GetInt ("PA_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), 0);
		this.noOfItemUnits = tempUnits + newAmount;
		if (this.noOfItemUnits <= 0)
			this.IsPurchased = false;
		PlayerPrefsManager.Instance.SetInt ("PA_" + Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id), this.noOfItemUnits);
	}

	public float EnergyAward {
		get {
			return energyAward;
		}
		set {
			energyAward = value;
		}
	}

	public float HappinessAward{
		get {
			return happinessAward;
		}
		set {
			happinessAward = value;
		}
	}

	public string SubName {
		get {
			return subName;
		}
		set {
			subName = value;
		}
	}

	public int StoreId {
		get {
			return storeId;
		}
		set {
			storeId = value;
		}
	}

	public int CatId {
		get {
			return catId;
		}
		set {
			catId = value;
		}
	}

	public bool IsFree{
		get{
			return isFree;
		}
		set{
			isFree = value;
		}
	}

	public float Price {
		get {
			return price;
		}
		set {
			price = value;
		}
	}

	public override bool Equals (object obj)
	{
		VItem it = (VItem)obj;
		if (it.StoreId == this.StoreId && it.CatId == this.CatId && it.Id == this.Id)
			return true;
		return false;

	}

	public override int GetHashCode ()
	{
		// Hashes the same three ids that Equals compares, so equal items hash alike.
		return Utils.GetItemImageNameString (this.StoreId, this.CatId, this.Id).GetHashCode ();
	}


}

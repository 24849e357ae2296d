/*
 * Store record with an id, a name and a list of categories that starts empty rather than null.
 */
using System.Collections.Generic;

public class VStore
{
	private int id;
	private string name;
	private List<VCategory> categories;

	public VStore ()
	{
		categories = new List<VCategory>(); 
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

	public List<VCategory> Categories {
		get {
			return categories;
		}
		set {
			categories = value;
		}
	}
}

/*
 * Groups store items under one category: ParseAndAddItems copies in the items whose StoreId and
 * CatId match this category, AddFreeItems appends generated free items, and both re-sort Items by
 * descending Id so the highest Ids come first.
 */
using System;
using System.Collections.Generic;

public class VCategory
{
    private int id;

    private string name;

    private List<VItem> items;

    private int storeId;

    private GameStoresData.UsageType usageType;

    /// <summary>
    /// Items starts as an empty list so both add methods can append to it straight away.
    /// </summary>
    public VCategory()
    {
        this.Items = new List<VItem>();
    }

    #region Properties

    public int Id
    {
        get
        {
            return this.id;
        }

        set
        {
            this.id = value;
        }
    }

    public string Name
    {
        get
        {
            return this.name;
        }

        set
        {
            this.name = value;
        }
    }

    public List<VItem> Items
    {
        get
        {
            return this.items;
        }

        set
        {
            this.items = value;
        }
    }

    public int StoreId
    {
        get
        {
            return this.storeId;
        }

        set
        {
            this.storeId = value;
        }
    }

    public GameStoresData.UsageType UsageType
    {
        get
        {
            return this.usageType;
        }

        set
        {
            this.usageType = value;
        }
    }

    #endregion

    public void ParseAndAddItems(List<VItem> tempItems)
    {
        foreach (VItem vItem in tempItems)
        {
            if (vItem.StoreId == this.StoreId && vItem.CatId == this.Id)
            {
                // Every matched item gets the same price, and the change is made on the passed-in
                // object, so the caller's list sees it too.
                vItem.Price = 0.99f;
                this.Items.Add(vItem);
            }
        }

        this.Items.Sort(
            delegate(VItem firstObj, VItem secondObj)
            {
                // Negating CompareTo reverses the order; Ids 3, 101, 7 sort as 101, 7, 3.
                return -firstObj.Id.CompareTo(secondObj.Id);
            });
    }

    public void AddFreeItems(bool isEnergyType = false)
    {
        // For now we have 4 free items
        for (int i = 100; i < 104; i++)
        {
            // Ids run 100 to 103; each call appends four new items without checking for ones
            // already present.
            VItem item = new VItem();
            item.Id = i;
            item.IsFree = true;
            item.StoreId = this.StoreId;
            item.CatId = this.Id;

            // Each free item carries one award only, energy or happiness, chosen by the flag.
            if (isEnergyType)
            {
                item.EnergyAward = 0.05f;
            }
            else
            {
                item.HappinessAward = 0.025f;
            }

            this.Items.Add(item);
        }

        this.Items.Sort(
            delegate(VItem firstObj, VItem secondObj)
            {
                return -firstObj.Id.CompareTo(secondObj.Id);
            });
    }
}

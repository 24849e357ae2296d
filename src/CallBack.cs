/*
 * A string-keyed store of objects that the alert dialog reads when a button is clicked. Keys are
 * the button index constants turned to strings, and they hold the target GameObject and the method
 * name to send to it. Looking up an absent key returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CallBack
{
    private Hashtable hashTableData;
    private List<object> listData = new List<object>();
    public CallBack()
    {}

    public void AddItem(string key, object itemObject)
    {      
        if (hashTableData == null)
        {
            hashTableData = new Hashtable();
        }

        // A key that is already present keeps its first value, and later adds with that key are
        // ignored.
        if (!hashTableData.ContainsKey(key))
        {
            hashTableData.Add(key, itemObject);
        }
    }

    public void AddItem(string key, UnityEngine.Object itemObject)
    {
        if (hashTableData == null)
        {
            hashTableData = new Hashtable();
        }

        if (!hashTableData.ContainsKey(key))
        {
            hashTableData.Add(key, itemObject);
        }
    }

    public object GetItem(string key)
    {
        object itemObject = null;

        if (hashTableData == null)
        {
            hashTableData = new Hashtable();
        }

        if (hashTableData.ContainsKey(key))
        {
            itemObject = hashTableData[key];
        }

        return itemObject;
    }

    public UnityEngine.Object GetUIItem(string key)
    {
        UnityEngine.Object itemObject = null;

        if (hashTableData == null)
        {
            hashTableData = new Hashtable();
        }

        if (hashTableData.ContainsKey(key))
        {
            // The cast throws when the stored value is not a UnityEngine.Object, so only keys that
            // were added with such an object should be read here.
            itemObject = (UnityEngine.Object)hashTableData[key];
        }

        return itemObject;
    }
    public List<object> itemsList
    {
        get { return listData; }
        set { listData = value; }
    }
}

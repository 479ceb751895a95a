/*
 * Holds the display data for one required-item entry in one of two forms: three string observables
 * for the item name, required value and owned count, or three fixed strings for the same values.
 * Each constructor fills only its own set of properties, so the other set stays null. The
 * observable constructor subscribes to each stream only to log a message for each value it
 * receives, and it does not store the values.
 */
using UniRx;
using UnityEngine;

public class RequiredItemsBaseViewModel : IRequiredItemsBaseViewModel
{
    public RequiredItemsBaseViewModel(IObservable<string> itemNameObservable,
        IObservable<string> itemValueObservable,
        IObservable<string> haveCountObservable)
    {
        RequiredItemsNameObservable = itemNameObservable;
        RequiredItemsValueObservable = itemValueObservable;
        HaveItemsValueObservable = haveCountObservable;

        // The null-conditional skips any stream passed as null, so the constructor accepts missing
        // streams without throwing.
        RequiredItemsNameObservable?.Subscribe(itemName =>
        {
            Debug.Log("ITEM NAME Subscribe");
        });

        RequiredItemsValueObservable?.Subscribe(itemValue =>
        {
            Debug.Log("ITEM VALUE Subscribe");
        });

        HaveItemsValueObservable?.Subscribe(haveCount =>
        {
            Debug.Log("HAVE COUNT Subscribe");
        });
    }

    /// <summary>
    /// This form leaves the three observable properties null, so code reading them must check for
    /// null first.
    /// </summary>
    public RequiredItemsBaseViewModel(string itemName,
        string itemValue,
        string haveCount)
    {
        RequiredItemsNameText = itemName;
        RequiredItemsValueText = itemValue;
        HaveItemsValueText = haveCount;
    }


    public IObservable<string> RequiredItemsNameObservable { get; }

    public IObservable<string> RequiredItemsValueObservable { get; }

    public IObservable<string> HaveItemsValueObservable { get; }

    public string RequiredItemsNameText { get; private set; }

    public string RequiredItemsValueText { get; private set; }

    public string HaveItemsValueText { get; private set; }
}

using UniRx;

/// <summary>
/// 必要アイテム1件分のViewModel。
/// Values come either as streams or as fixed texts; readers use whichever form the view needs.
/// </summary>
public interface IRequiredItemsBaseViewModel
{
    IObservable<string> RequiredItemsNameObservable { get; }

    IObservable<string> RequiredItemsValueObservable { get; }

    IObservable<string> HaveItemsValueObservable { get; }

    string RequiredItemsNameText { get; }

    string RequiredItemsValueText { get; }

    string HaveItemsValueText { get; }
}

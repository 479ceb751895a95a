using System;

/// <summary>
/// お知らせ一覧の1件分のViewModel。
/// </summary>
public interface IInformationTitleViewModel
{
    /// <summary>
    /// お知らせID
    /// </summary>
    int ID { get; }

    /// <summary>
    /// お知らせタイトル
    /// </summary>
    string TitleText { get; }

    /// <summary>
    /// NEWが変更された時のObservable
    /// </summary>
    UniRx.IObservable<bool> NewObservable { get; }

    /// <summary>
    /// オープン日時
    /// </summary>
    DateTime OpenDateTime { get; }

    /// <summary>
    /// Clears the NEW mark once the notice has been opened.
    /// </summary>
    void ChangeNew();
}

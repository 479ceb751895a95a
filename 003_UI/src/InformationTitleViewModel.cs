/*
 * Wraps one Announce record for an information list row. The ID, title and start date are read
 * straight from the record, while the NEW flag is kept in its own reactive property, seeded once
 * from Announce.IsNew.
 */
using System;
using Program.Scripts.Domains.Announce;
using UniRx;
using UI.Scripts.UIEnum;

/// <summary>
/// お知らせのレコードViewModel
/// </summary>
public class InformationTitleViewModel : IInformationTitleViewModel
{
    public InformationTitleViewModel(Announce announce)
    {
        _announce = announce;
        _new = new BoolReactiveProperty(_announce.IsNew);
    }

    private Announce _announce;
    
    private BoolReactiveProperty _new;
    
    /// <summary>
    /// お知らせID
    /// </summary>
    public int ID => _announce.AnnounceID;
    
    /// <summary>
    /// お知らせタイトル
    /// </summary>
    public string TitleText => _announce.AnnounceTitle;

    /// <summary>
    /// NEWかどうか
    /// </summary>
    public bool New => _new.Value;

    /// <summary>
    /// NEWが変更された時のObservable
    /// </summary>
    public UniRx.IObservable<bool> NewObservable => _new;

    /// <summary>
    /// オープン日時
    /// </summary>
    public DateTime OpenDateTime => _announce.StartDate;

    /// <summary>
    /// Clears only this view model's NEW flag and leaves the Announce untouched. A UniRx
    /// ReactiveProperty skips repeated values, so calling this a second time emits nothing to
    /// NewObservable.
    /// </summary>
    public void ChangeNew()
    {
        _new.Value = false;
    }
}

/*
 * A sort picker: OnClickChangeButton takes the chosen type, which is exposed as a writable
 * reactive property.
 */
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISortGuildViewModel
    {
        void OnClickChangeButton(SortGuildType sortGuildType);
        ReactiveProperty<SortGuildType> SortGuildTypeObservable { get; }
    }
}

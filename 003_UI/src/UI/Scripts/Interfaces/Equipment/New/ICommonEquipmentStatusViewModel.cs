/*
 * Per-card contract for one equipment entry. It pairs a thumbnail with fixed name and effect
 * strings and streams the equipped character resource, the equip icon, the selection order, and
 * the selected and remove states. OnClick and OnLongPress carry the card's two gestures back.
 */
namespace UI.Scripts.Interfaces.Equipment.New
{
    using UniRx;
    using UI.Scripts.Interfaces.Equipment;

    public interface ICommonEquipmentStatusViewModel
    {
        ICommonEquipmentThumbnailViewModel ThumbnailViewModel { get; }

        // 表示オフの時はResourcesがnullで渡ってくる
        IObservable<string> EquipCharaResourceId { get; }
        IObservable<bool> ShowEquipIcon { get; }
        bool IsShowName { get; }
        string Name { get; }
        string MainEffectName { get; }
        string MainEffectUpwardValue { get; }
        string SubEffectName { get; }
        string SubEffectUpwardValue { get; }
        string RandomEffectName { get; }
        string RandomEffectUpwardValue { get; }
        IObservable<int> SelectNumber { get; } // 何番目に選択されたか
        IObservable<bool> IsSelect { get; }

        IObservable<bool> ShowRemove { get; }

        void OnClick();
        void OnLongPress();
    }
}

/*
 * Mirrors the extra dungeon key amount into an int stream for a header. The stream stays at 0
 * until a non-null key arrives, and the amount is cast to int. The subscription ends when the
 * given GameObject is destroyed.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    public class HavePointHeaderEDungeonKeyViewModel : IHavePointHeaderEDungeonKeyViewModel
    {
        private readonly ReactiveProperty<int> _eDungeonKey = new ReactiveProperty<int>(0);

        public HavePointHeaderEDungeonKeyViewModel(GameObject parentObject)
        {
            ConsumableKeyData.Instance.EDungeonKey
                .Where(x => x != null)
                .Subscribe(key => { _eDungeonKey.Value = (int) key.Amount; })
                .AddTo(parentObject);
        }

        public IObservable<int> EDungeonKeyAmojunt => _eDungeonKey;
    }
}

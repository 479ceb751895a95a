/*
 * Mirrors the normal dungeon key amount into an int stream for a header. The stream starts at 0
 * and skips null key values. The subscription is tied to the given GameObject and disposed when
 * that object is destroyed.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    public class HavePointHeaderDungeonKeyViewModel : IHavePointHeaderDungeonKeyViewModel
    {
        private readonly ReactiveProperty<int> _dungeonKey = new ReactiveProperty<int>(0);

        public HavePointHeaderDungeonKeyViewModel(GameObject parentObject)
        {
            ConsumableKeyData.Instance.DungeonKey
                .Where(x => x != null)
                .Subscribe(key => { _dungeonKey.Value = (int) key.Amount; })
                .AddTo(parentObject);
        }

        public IObservable<int> DungeonKeyAmojunt => _dungeonKey;
    }
}

/*
 * Holds the battle's list of background ids and the current id, and publishes each change through
 * a reactive property. The constructor starts on the first id, and each call to
 * NextBackGroundModel steps to the entry after the current one.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine.Events;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// 戦闘背景のデータ Passive演出中のみ背景変更
    /// </summary>
    public class BackGroundModel
    {
        private List<string> _backGroundIdList;
        private ReactiveProperty<string> _currentId = new ReactiveProperty<string>(string.Empty);

        public BackGroundModel(List<string> backIdList)
        {
            // The list needs at least one id, since its first entry becomes the current
            // background.
            _currentId.Value = backIdList[0];
            _backGroundIdList = backIdList;
        }

        public IObservable<string> OnCurrentIdChanged()
        {
            return _currentId;
        }

        //現フェーズの背景番号を配列で返す
        public List<string> BackGroundIdList
        {
            get
            {
                return _backGroundIdList;
            }
        }

        public void NextBackGroundModel()
        {
            if (_backGroundIdList.Count == 0)
            {
                return;
            }
            // Stops one short of the end, so the last id has no successor and stays current: with
            // ["a","b","c"], "b" moves to "c" but "c" stays "c". With duplicate ids, the first
            // match decides.
            for (int i = 0; i < _backGroundIdList.Count - 1; i++)
            {
                if (!_backGroundIdList[i].Equals(_currentId.Value))
                {
                    continue;
                }
                //次があれば現在の物を変更
                _currentId.Value = _backGroundIdList[i+1];
                break;
            }
        }
    }
}

/*
 * Debug hook for a battle scene: on Start it makes a new random seed unless FixRandomSeed is set,
 * and queues each value of ScheduleWaitFlag in order, including the current one UniRx sends on
 * subscribe.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UniRx.Triggers;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Debug
{
    public class DebugScenes : MonoBehaviour
    {
        [Header("デバッグフラグ"), Tooltip("バトルの進行を停止します")]
        public BoolReactiveProperty ScheduleWaitFlag;
        Queue<bool> _scheduleWaitFlagQueue;

        [HideInInspector] public ulong RandomSeed;
        [HideInInspector] public bool FixRandomSeed;

        void Start()
        {
            _scheduleWaitFlagQueue = new Queue<bool>();

            // When FixRandomSeed is set, whatever RandomSeed already holds is kept.
            if (!FixRandomSeed)
            {
                GenerateNewSeed();
            }

            StartInitialize();

            // ポーズフラグの制御
            ScheduleWaitFlag.Subscribe(check => { _scheduleWaitFlagQueue.Enqueue(check); });

            this.UpdateAsObservable()
                .Subscribe(_ =>
                {
                });
        }

        public void GenerateNewSeed()
        {
            // uint同士をかけると桁あふれを発生させて乱数値を減らすので、少し工夫
            RandomSeed = ((ulong) (Random.value * uint.MaxValue) << 32) + (ulong) (Random.value * uint.MaxValue);
        }

        public void StartInitialize()
        {
        }
    }
}

/*
 * A wave-closing step for the tutorial: on Initialize it waits until the battle timeline animation
 * stops, then advances the tutorial controller's wave and sets IsEnd.
 */
using System.Collections;
using BattleStage.Scripts.Controller;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    public class TutorialBattleWaveEpilogue : IWave
    {
        public bool IsInitialized { get; private set; }
        public bool IsEnd { get; private set; }

        public TutorialBattleWaveEpilogue() {
        }

        public void Initialize() {
            // The coroutine starts on subscription; no handle is kept, so it runs until it ends.
            Observable.FromCoroutine(EndWave).Subscribe();
        }

        public void WaveFinalize() {}

        public void Update() {}

        public void ResetEnd() {}

        private IEnumerator EndWave() {
            IsInitialized = true;

            // EndWave, and so the switch to the next wave's timelines, happens only once
            // IsPlayAnimation is false.
            yield return new WaitUntil(()=>! BattleController.Instance.BattleTimelineViewModel.IsPlayAnimation);

            TutorialBattleController.Instance.EndWave();


            IsEnd = true;
        }
    }
}

/*
 * A tutorial step that supplies the battle setup: background music, two wave backgrounds, an
 * assist, the characters, the enemies of two waves, and per-wave timelines. Run builds player and
 * enemy timelines from the serialized wave timelines, stores them on the TutorialBattleController
 * singleton, then hands itself to the view model as battle data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Tutorial
{
    [Serializable]
    public class DefineBattle : TutorialAction, ITutorialBattleData
    {
        private const int MAX_CHARACTERS = 2;

        [SerializeField] private int _bgmId;
        [SerializeField] private string _wave1BackgroundId;
        [SerializeField] private string _wave2BackgroundId;
        [SerializeField] private OracleAssistData _oracleAssist;

        [SerializeField] private List<UnitData> _characters;
        [SerializeField] private List<UnitData> _wave1enemies;
        [SerializeField] private List<UnitData> _wave2enemies;

        [SerializeField] private List<Units> _wave1timeline;
        [SerializeField] private List<Units> _wave2timeline;

        public DefineBattle()
        {
            Type = TutorialActionType.DefineBattle;
        }

        // ITutorialBattleData
        public List<UnitData> Characters => _characters;
        public List<List<UnitData>> Enemies => new List<List<UnitData>>
        {
            _wave1enemies,
            _wave2enemies
        };

        public string BgmFile =>
            $"Bgm_Battle_{_bgmId:D4}";

        public List<string> Backgrounds =>
            new List<string>
            {
                _wave1BackgroundId,
                _wave2BackgroundId
            };

        public OracleAssistData OracleAssist => _oracleAssist;

        private void MakeTimelines()
        {
            TutorialBattleController.Instance.PlayerTimelines = new List<Stack<List<float>>>
            {
                MakeTimelines(_wave1timeline, true),
                MakeTimelines(_wave2timeline, true)
            };
            TutorialBattleController.Instance.EnemyTimelines = new List<Stack<List<float>>>
            {
                MakeTimelines(_wave1timeline, false),
                MakeTimelines(_wave2timeline, false)
            };
        }

        private Stack<List<float>> MakeTimelines(List<Units> timeline, bool isPlayer)
        {
            // A null wave timeline yields an empty stack rather than failing.
            if (timeline == null)
                return new Stack<List<float>>();

            // Each entry is paired with its list index, then grouped by unit for one side in
            // ascending unit order; the stable sort keeps indexes ascending. Example: [Enemy1,
            // Character1, Character2, Character1] gives the player stack {1,3} on top, then {2},
            // and the enemy stack {0}.
            return ToStack(
                timeline
                    .Select((unit, index) => new {index, unit})
                    .OrderBy(kv => kv.unit)
                    .Where(kv => isPlayer ? kv.unit < Units.Enemy1 : kv.unit >= Units.Enemy1)
                    .GroupBy(kv => kv.unit, kv => (float) kv.index)
                    .Select(Enumerable.ToList)
            );
        }

        private Stack<T> ToStack<T>(IEnumerable<T> collection)
        {
            var stack = new Stack<T>();
            // Pushing in reversed order leaves the first element of the sequence on top.
            collection.Reverse().ToList().ForEach(x => stack.Push(x));
            return stack;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            MakeTimelines();

            viewModel.BattleData = this;

            return Observable.ReturnUnit();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Observable.ReturnUnit();
        }

        private enum Units
        {
            Character1 = 0,
            Character2 = 1,
            /// <summary>
            /// Enemy values start right after the character slots, at 2, which is the split the
            /// side filter uses.
            /// </summary>
            Enemy1 = Character1 + MAX_CHARACTERS,
            Enemy2,
            Enemy3,
            Enemy4,
            Enemy5
        }
    }
}

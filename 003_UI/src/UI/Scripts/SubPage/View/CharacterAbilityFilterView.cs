/*
 * Keeps five character-ability toggles in step with a filter map held by the view model. Bind sets
 * each toggle from the map and then, on every OnChange signal, writes all toggle states back into
 * it. UpdateView only turns all toggles off. Array position i is cast to
 * CharacterAbillityFilterType i, so the toggle order must match that enum's order.
 */
using System.Linq;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class CharacterAbilityFilterView : MonoBehaviour
    {
        [SerializeField]
        private Toggle _attackToggle;

        [SerializeField]
        private Toggle _defenseToggle;

        [SerializeField]
        private Toggle _healToggle;

        [SerializeField]
        private Toggle _trickyToggle;

        [SerializeField]
        private Toggle _balanceToggle;

        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAbilityTypeViewModel">キャラ特技フィルタービューモデル</param>
        public void Bind(ICharacterAbilityTypeViewModel characterAbilityTypeViewModel)
        {
            InitView(characterAbilityTypeViewModel);               

            // Every change copies all five toggle states into the model. The subscription is
            // disposed with this object.
            characterAbilityTypeViewModel.OnChange.Subscribe(_ =>
            {
                // The array is rebuilt on each signal, and its order (attack, defense, heal,
                // tricky, balance) maps to enum values 0 through 4.
                var toggles = new[]
                {
                _attackToggle,
                _defenseToggle,
                _healToggle,
                _trickyToggle,
                _balanceToggle,
                };

                foreach(var item in toggles.Select((value, i) => new { i, value }))
                {
                    // The index comes from Select's indexed overload, so item.value and
                    // toggles[item.i] are the same toggle.
                    characterAbilityTypeViewModel.CharacterAbilityFilter[(CharacterAbillityFilterType)item.i] = toggles[item.i].isOn;
                }
            }).AddTo(this);
        }

        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAbilityTypeViewModel">キャラ特技フィルタービューモデル</param>
        public void UpdateView(ICharacterAbilityTypeViewModel characterAbilityTypeViewModel)
        {
            // Only the toggles are cleared here. The model's map changes at the next OnChange
            // signal, when the now-off toggles are copied back.
            ResetView(characterAbilityTypeViewModel);
        }

        /// <summary>
        /// フィルタービューの表示を初期化
        /// </summary>
        /// <param name="characterAbilityTypeViewModel">キャラ特技フィルタービューモデル</param>
        private void InitView(ICharacterAbilityTypeViewModel characterAbilityTypeViewModel)
        {
            var isActive = true;
            var toggles = new[]
            {
                _attackToggle,
                _defenseToggle,
                _healToggle,
                _trickyToggle,
                _balanceToggle,
            };

            for(var i = 0; i < toggles.Length; i++)
            {
                // A toggle is switched on only when its map entry equals true.
                toggles[i].isOn = characterAbilityTypeViewModel.CharacterAbilityFilter[(CharacterAbillityFilterType)i] == isActive;
            }
        }

        /// <summary>
        /// フィルタービューの表示をリセット
        /// </summary>
        /// <param name="characterAbilityTypeViewModel">キャラ特技フィルタービューモデル</param>
        private void ResetView(ICharacterAbilityTypeViewModel characterAbilityTypeViewModel)
        {
            var toggles = new[]
                {
                _attackToggle,
                _defenseToggle,
                _healToggle,
                _trickyToggle,
                _balanceToggle,
                };

            for(var i = 0; i < toggles.Length; i++)
            {
                // Every toggle is switched off regardless of the model passed in.
                toggles[i].isOn = false;
            }
        }
    }
}

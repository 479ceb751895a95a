/*
 * Keeps two affiliation-world toggles in step with the view model's filter map, in the same way as
 * the other filter views. Array positions 0 and 1 are cast to CharacterAffiliationWorldCategory 0
 * and 1. Bind copies the map into the toggles and writes the toggles back on each OnChange signal,
 * and UpdateView clears the toggles without touching the map.
 */
using System.Linq;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class CharacterAffiliationWorldFilterView : MonoBehaviour
    {
        [SerializeField]
        private Toggle _neolandToggle;

        [SerializeField]
        private Toggle _mystiaToggle;

        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAffiliationWorldFilterViewModel">キャラ所属世界フィルタービューモデル</param>
        public void Bind(ICharacterAffiliationWorldFilterViewModel characterAffiliationWorldFilterViewModel)
        {
            InitView(characterAffiliationWorldFilterViewModel);

            // Each Bind adds another subscription, disposed with this object.
            characterAffiliationWorldFilterViewModel.OnChange.Subscribe(_ =>
            {
                // The array order decides the enum value each toggle writes to: neoland maps to 0
                // and mystia maps to 1.
                var toggles = new[]
                {
                _neolandToggle,
                _mystiaToggle,
                };

                foreach(var item in toggles.Select((value, i) => new { i, value }))
                {
                    // A toggle left unassigned is skipped when copying back, so its map entry
                    // keeps its previous value.
                    if(item.value == null) continue;
                    characterAffiliationWorldFilterViewModel.CharacterAffiliationWorldFilter[(CharacterAffiliationWorldCategory)item.i] = item.value.isOn;
                }

            }).AddTo(this);
        }

        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAffiliationWorldFilterViewModel">キャラ所属世界フィルタービューモデル</param>
        public void UpdateView(ICharacterAffiliationWorldFilterViewModel characterAffiliationWorldFilterViewModel)
        {
            // The map is not changed here; it follows the cleared toggles at the next OnChange
            // signal.
            ResetView(characterAffiliationWorldFilterViewModel);
        }

        /// <summary>
        /// フィルタービューの表示を初期化
        /// </summary>
        /// <param name="characterAffiliationWorldFilterViewModel">キャラ所属世界フィルタービューモデル</param>
        private void InitView(ICharacterAffiliationWorldFilterViewModel characterAffiliationWorldFilterViewModel)
        {
            var isActive = true;
            var toggles = new[]
            {
                _neolandToggle,
                _mystiaToggle,
            };

            for(var i = 0; i < toggles.Length; i++)
            {
                // A toggle is switched on only when its map entry equals true.
                toggles[i].isOn = characterAffiliationWorldFilterViewModel.CharacterAffiliationWorldFilter[(CharacterAffiliationWorldCategory)i] == isActive;
            }
        }

        /// <summary>
        /// フィルタービューの表示をリセット
        /// </summary>
        /// <param name="characterAffiliationWorldFilterViewModel">キャラ所属世界フィルタービューモデル</param>
        private void ResetView(ICharacterAffiliationWorldFilterViewModel characterAffiliationWorldFilterViewModel)
        {
            var toggles = new[]
            {
                _neolandToggle,
                _mystiaToggle
            };

            for(var i = 0; i < toggles.Length; i++)
            {
                // Both toggles are switched off whatever the model holds.
                toggles[i].isOn = false;
            }
        }
    }
}

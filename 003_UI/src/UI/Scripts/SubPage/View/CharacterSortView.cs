/*
 * Keeps eight sort toggles in step with a view model's sort type. Each toggle's position in the
 * toggle array equals a CharacterSortType value, so the array order is the mapping between the UI
 * and the enum. Bind first turns on the toggle for the current sort type, then on every OnChange
 * emission writes back the type of whichever toggle is on. UpdateView turns the default toggle
 * back on.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace UI.Scripts.SubPage.View {

    public class CharacterSortView : MonoBehaviour {

        #region 変数
        [SerializeField]
        private Toggle _defaultToggle = default;
        [SerializeField]
        private Toggle _characterGradeToggle = default;
        [SerializeField]
        private Toggle _characterNameToggle = default;
        [SerializeField]
        private Toggle _characterLevelToggle = default;
        [SerializeField]
        private Toggle _characterHpToggle = default;
        [SerializeField]
        private Toggle _characterAttackToggle = default;
        [SerializeField]
        private Toggle _characterDefenseToggle = default;
        [SerializeField]
        private Toggle _characterAgilityToggle = default;
        #endregion

        #region public関数
        /// <summary>
        /// バインドして、データを生成
        /// </summary>
        public void Bind(ICharacterSortViewModel characterSortViewModel) {
            InitView(characterSortViewModel);

            // toggleの値が変更された時にソートタイプを変更
            characterSortViewModel.OnChange.Subscribe(_ => {
                // Index i is cast to (CharacterSortType)i, so the default toggle is 0 and agility
                // is 7. This order must stay identical in InitView and ResetView.
                Toggle[] toggles = { _defaultToggle , _characterGradeToggle , _characterNameToggle, _characterLevelToggle , _characterHpToggle,
                 _characterAttackToggle , _characterDefenseToggle ,_characterAgilityToggle};
                // Every toggle is checked, so if more than one is on, the highest index wins. If
                // none is on, SortType keeps its previous value.
                foreach (var x in toggles.Select((value, i) => new { i, value })) {

                    if (toggles[x.i].isOn) {
                        characterSortViewModel.SortType = (CharacterSortType)x.i;
                    }
                }
            }).AddTo(this);
        }

        /// <summary>
        /// キャラソートのモデルを更新
        /// </summary>
        public void UpdateView(ICharacterSortViewModel characterSortViewModel) {
            // This only moves the toggles back to the default one. It does not subscribe again.
            ResetView(characterSortViewModel);
        }
        #endregion

        #region private関数
        /// <summary>
        /// Viewの初期化
        /// </summary>
        private void InitView(ICharacterSortViewModel characterSortViewModel) {
            Toggle[] toggles = { _defaultToggle , _characterGradeToggle , _characterNameToggle, _characterLevelToggle , _characterHpToggle, 
                _characterAttackToggle , _characterDefenseToggle ,_characterAgilityToggle};

            // Example: a SortType whose value is 3 turns on _characterLevelToggle. A value outside
            // 0–7 throws IndexOutOfRangeException.
            toggles[(int)characterSortViewModel.SortType].isOn = true;
        }

        /// <summary>
        /// Viewを初期化
        /// </summary>
        private void ResetView(ICharacterSortViewModel characterSortViewModel) {
            Toggle[] toggles = { _defaultToggle , _characterGradeToggle , _characterNameToggle, _characterLevelToggle , _characterHpToggle, 
                _characterAttackToggle , _characterDefenseToggle ,_characterAgilityToggle};

            // Index 0 is the default toggle. The passed view model's SortType is not read here.
            toggles[0].isOn = true;
        }
        #endregion

    }
}

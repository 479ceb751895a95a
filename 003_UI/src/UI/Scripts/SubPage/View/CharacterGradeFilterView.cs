/*
 * Keeps seven grade toggles and the view model's GradeFilter in step. Bind copies GradeFilter into
 * the toggles once. After that, each OnChange emission copies every toggle state back, so a toggle
 * click reaches the filter only at the next OnChange. UpdateView switches every toggle off.
 */
using System;
using System.Linq;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.View
{
    public class CharacterGradeFilterView : MonoBehaviour
    {
        [SerializeField] private Toggle _grade1Toggle;

        [SerializeField] private Toggle _grade2Toggle;

        [SerializeField] private Toggle _grade3Toggle;

        [SerializeField] private Toggle _grade4Toggle;

        [SerializeField] private Toggle _grade5Toggle;

        [SerializeField] private Toggle _grade6Toggle;

        [SerializeField] private Toggle _grade7Toggle;

        public void Bind(ICharacterGradeFilterViewModel characterGradeFilterViewModel)
        {
            InitView(characterGradeFilterViewModel);
            characterGradeFilterViewModel.OnChange
                .Subscribe(_ =>
                {
                    // The toggle at position i maps to (CharacterGradeType)i, so _grade1Toggle is
                    // written to enum value 0 and _grade7Toggle to value 6.
                    var toggles = new UnityEngine.UI.Toggle[]
                    {
                        _grade1Toggle, _grade2Toggle, _grade3Toggle, _grade4Toggle, _grade5Toggle, _grade6Toggle,
                        _grade7Toggle
                    };
                    foreach (var v in toggles.Select((value, i) => (value, i)))
                    {
                        characterGradeFilterViewModel.GradeFilter[(CharacterGradeType)v.i] = toggles[v.i].isOn;
                    }
                }).AddTo(this);
        }

        public void UpdateView(ICharacterGradeFilterViewModel characterGradeFilterViewModel)
        {
            // The view model argument is not read; GradeFilter keeps its values until the next
            // OnChange copies the now-off toggles into it.
            ResetView(characterGradeFilterViewModel);
        }

        private void InitView(ICharacterGradeFilterViewModel characterGradeFilterViewModel)
        {
            const bool isOn = true;
            var gradeToggleList = new UnityEngine.UI.Toggle[]
            {
                _grade1Toggle, _grade2Toggle, _grade3Toggle, _grade4Toggle, _grade5Toggle, _grade6Toggle, _grade7Toggle
            };
            for (var i = 0; i < gradeToggleList.Length; i++)
            {
                // Comparing with true just yields the stored flag; the index-to-enum mapping
                // matches the one used in Bind.
                gradeToggleList[i].isOn = characterGradeFilterViewModel.GradeFilter[(CharacterGradeType)i] == isOn;
            }
        }

        private void ResetView(ICharacterGradeFilterViewModel characterGradeFilterViewModel)
        {
            var gradeToggleList = new UnityEngine.UI.Toggle[]
            {
                _grade1Toggle, _grade2Toggle, _grade3Toggle, _grade4Toggle, _grade5Toggle, _grade6Toggle, _grade7Toggle
            };
            for (var i = 0; i < gradeToggleList.Length; i++)
            {
                // Only the toggles change here; GradeFilter is not touched.
                gradeToggleList[i].isOn = false;
            }
        }
    }
}

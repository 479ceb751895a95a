/*
 * Shows the count from the view model's EDungeonKeyAmojunt stream as text, starting at 0 because
 * of StartWith(0) until the stream first emits.
 */
using System;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    public class HavePointHeaderEDungeonKeyView : MonoBehaviour
    {
        [SerializeField]
        private Text _dungeonKeyAmountText;

        public void Bind(IHavePointHeaderEDungeonKeyViewModel viewmodel)
        {
            viewmodel.EDungeonKeyAmojunt.StartWith(0).Subscribe(key =>
            {
                _dungeonKeyAmountText.text = key.ToString();
            }).AddTo(this);
        }
    }
}

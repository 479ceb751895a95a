/*
 * Shows the dungeon key count from the view model's DungeonKeyAmojunt stream as text; StartWith(0)
 * makes the text read 0 until the stream first emits.
 */
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    public class HavePointHeaderDungeonKeyView : MonoBehaviour
    {
        [SerializeField]
        private Text _dungeonKeyAmountText;

        public void Bind(IHavePointHeaderDungeonKeyViewModel viewmodel)
        {
            //DungeonKeyが変更されたら
            viewmodel.DungeonKeyAmojunt.StartWith(0).Subscribe(key =>
            {
                _dungeonKeyAmountText.text = key.ToString();
            }).AddTo(this);
        }
    }
}

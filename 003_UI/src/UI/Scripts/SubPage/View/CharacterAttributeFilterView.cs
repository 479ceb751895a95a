/*
 * Keeps six attribute toggles in step with the view model's filter map and loads a mana icon for
 * each assigned image. Bind copies the map into the toggles and writes them back on every OnChange
 * signal, and UpdateView only clears the toggles. Toggles and images are indexed from 0, but the
 * enum values they use start at 1, so value 0 of either enum is never read or written here. The
 * icons load at Start, independently of Bind.
 */
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.SubPage.View
{
    public class CharacterAttributeFilterView : MonoBehaviour
    {
        [SerializeField]
        private Toggle _redToggle;

        [SerializeField]
        private Toggle _blueToggle;

        [SerializeField]
        private Toggle _greenToggle;

        [SerializeField]
        private Toggle _blackToggle;

        [SerializeField]
        private Toggle _whiteToggle;

        [SerializeField]
        private Toggle _normalToggle;

        [SerializeField]
        private Image[] _manaIconImages;

        /// <summary>
        /// Shifts 0-based array positions to enum values, so the red toggle maps to 1 and the
        /// normal toggle maps to 6.
        /// </summary>
        private const int OFFSET_INDEX_ATTRIBUTE = 1;

        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAttributeFilterViewModel">キャラ属性フィルタービューモデル</param>
        public void Bind(ICharacterAttributeFilterViewModel characterAttributeFilterViewModel)
        {
            InitView(characterAttributeFilterViewModel);

            // Writes all six toggle states into the model on every change; the subscription is
            // disposed with this object.
            characterAttributeFilterViewModel.OnChange.Subscribe(_ =>
            {
                // The array order fixes each toggle's enum value, so reordering it changes which
                // attribute a toggle filters.
                var toggles = new[]
                {
                _redToggle,
                _blueToggle,
                _greenToggle,
                _blackToggle,
                _whiteToggle,
                _normalToggle,
                };

                foreach(var item in toggles.Select((value, i) => new { i, value }))
                {
                    // Example: the green toggle at index 2 writes the entry for
                    // CharacterAttributeType 3.
                    characterAttributeFilterViewModel.CharacterAttributeFilter[(CharacterAttributeType)(item.i + OFFSET_INDEX_ATTRIBUTE)] = toggles[item.i].isOn;
                }
            }).AddTo(this);
        }


        /// <summary>
        /// フィルタービューに表示情報を反映
        /// </summary>
        /// <param name="characterAttributeFilterViewModel">キャラ属性フィルタービューモデル</param>
        public void UpdateView(ICharacterAttributeFilterViewModel characterAttributeFilterViewModel)
        {
            // Only the toggles are cleared; the map catches up at the next OnChange signal.
            ResetView(characterAttributeFilterViewModel);
        }

        /// <summary>
        /// フィルタービューの表示を初期化
        /// </summary>
        /// <param name="characterAttributeFilterViewModel">キャラ属性フィルタービューモデル</param>
        private void InitView(ICharacterAttributeFilterViewModel characterAttributeFilterViewModel)
        {
            var toggles = new[]
            {
                _redToggle,
                _blueToggle,
                _greenToggle,
                _blackToggle,
                _whiteToggle,
                _normalToggle,
            };

            for(var i = 0; i < toggles.Length; i++)
            {
                // The map entry is assigned to the toggle directly, with the same offset of one as
                // the write-back.
                toggles[i].isOn = characterAttributeFilterViewModel.CharacterAttributeFilter[(CharacterAttributeType)(i + OFFSET_INDEX_ATTRIBUTE)];
            }
        }

        /// <summary>
        /// フィルタービューの表示をリセット
        /// </summary>
        /// <param name="characterAttributeFilterViewModel">キャラ属性フィルタービューモデル</param>
        private void ResetView(ICharacterAttributeFilterViewModel characterAttributeFilterViewModel)
        {
            var toggles = new[]
            {
                _redToggle,
                _blueToggle,
                _greenToggle,
                _blackToggle,
                _whiteToggle,
                _normalToggle,
            };

            for(var i = 0; i < toggles.Length; i++)
            {
                // All six toggles are turned off regardless of the model passed in.
                toggles[i].isOn = false;
            }
        }

        private void SetListManaIcons()
        {
            // The Foreach extension passes each image with its index. Image 0 gets ManaType 1,
            // image 1 gets ManaType 2, and so on for however many images are assigned.
            _manaIconImages.Foreach((image, index) =>
            {
                SetManaIcon(_manaIconImages[index], (ManaType)(index + OFFSET_INDEX_ATTRIBUTE));
            });
        }

        private void SetManaIcon(Image manaIconImage, ManaType manaType)
        {
            // Each image keeps its current sprite until its load completes, and the subscription
            // is disposed with this object.
            CommonIconLoader.LoadManaIconImage(manaType)
                        .Subscribe(sprite => {
                            manaIconImage.sprite = sprite;
                        }).AddTo(this);
        }

        private void Start()
        {
            // Runs once when the component starts, so the icons appear whether or not a model has
            // been bound.
            SetListManaIcons();
        }
    }
}

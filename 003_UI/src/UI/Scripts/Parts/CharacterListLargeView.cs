/*
 * A Unity view for one large character list entry: thumbnail, name, owned count and pairs of
 * status icon and value. Bind only stores the view model in a ReactiveProperty. Start subscribes
 * to that property, skips null, and runs Initialize for the current value and for each later one.
 * Because the property replays its latest value to new subscribers, a Bind made before Start still
 * draws once Start runs.
 */
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CharacterListLargeView : MonoBehaviour
    {
        #region Inspector

        [SerializeField]
        [Header("キャラクターサムネイル")]
        private NodeFactory _characterThumbnailNode;

        [SerializeField]
        [Header("キャラクター名")]
        private Text _characterName;

        [SerializeField]
        [Header("キャラクター取得数テキスト")]
        private Text _characterAmountText;

        [SerializeField]
        [Header("ステータスアイコン")]
        private Image[] _images;

        [SerializeField]
        [Header("ステータステキスト")]
        private Text[] _texts;

        #endregion Inspector


        #region Field

        /// <summary>
        /// Holds the bound view model between Bind and Start, so binding order against Unity's
        /// Start does not matter.
        /// </summary>
        readonly ReactiveProperty<ICharacterListLargeViewModel> _viewModel = new ReactiveProperty<ICharacterListLargeViewModel>();

        #endregion Field


        #region Public Method

        public void Bind(ICharacterListLargeViewModel listLargeViewModel)
        {
            _viewModel.Value = listLargeViewModel;
        }

        #endregion Public Method


        #region Private Method


        void Initialize(ICharacterListLargeViewModel listLargeViewModel)
        {
            _characterThumbnailNode.Instance
                .GetComponent<CommonUnitThumbnail>()
                .Bind(listLargeViewModel.CommonCharacterThumbnailViewModel, false, true, false);
            _characterName.text = listLargeViewModel.CharacterNameText;
            _characterAmountText.text = listLargeViewModel.CharacterAmountText;

            SetParameter(listLargeViewModel);
        }

        void SetParameter(ICharacterListLargeViewModel listLargeViewModel)
        {
            // Shows only as many parameters as there are text slots, and indexes _images the same
            // way, so _images must be at least as long as _texts. Icon type is index + 1: the
            // first parameter (index 0) loads the icon for status type 1, and the third loads type
            // 3.
            foreach (var (x, index) in listLargeViewModel.ParameterList.Select((x, index) => (x, index)).Take(_texts.Length))
            {
                //アイコン画像読み込み
                CommonIconLoader.LoadParameterIconImage((CharacterStatusParameterType) (index + 1))
                    .Subscribe(sprite =>
                    {
                        // Icons load asynchronously, so each image stays as it was until its
                        // sprite arrives, while the value text is set at once. Subscriptions are
                        // tied to this component and are disposed with it.
                        _images[index].sprite = sprite;
                        _images[index].gameObject.SetActive(true);
                    })
                    .AddTo(this);

                //ステータスのテキスト読み込み
                _texts[index].text = x.ToString();
            }
        }

        #endregion Private Method


        #region MonoBehaviour

        void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }

        #endregion MonoBehaviour
    }
}

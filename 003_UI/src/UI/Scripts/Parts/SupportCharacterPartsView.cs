/*
 * Fills a support character card from its view model: a thumbnail spawned from a node, the user
 * and character names, four stat values with their icons, and input and gray-out handling. Bind
 * does all of this in one pass. The stat icons arrive later through CommonIconLoader, and the
 * gray-out state keeps following the view model's IsGrayOuted stream after that. Each subscription
 * made in Bind is tied to this component through AddTo, so none outlives it.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SupportCharacterPartsView : MonoBehaviour
    {
        [SerializeField]
        [Header("キャラクタサムネイルのNode")]
        NodeFactory _characterThumnailNode;

        [SerializeField]
        [Header("ユーザー名")]
        Text _userNameText;

        [SerializeField]
        [Header("キャラクター名")]
        Text _characterNameText;

        [SerializeField]
        [Header("HPテキスト")]
        Text _hpText;
        [SerializeField]
        [Header("Hpアイコン")]
        Image _hpIconImage;

        [SerializeField]
        [Header("攻撃力テキスト")]
        Text _attacText;
        [SerializeField]
        [Header("攻撃力アイコン")]
        Image _attacIconImage;

        [SerializeField]
        [Header("防御力テキスト")]
        Text _defenseText;
        [SerializeField]
        [Header("防御力アイコン")]
        Image _defenseIconImage;

        [SerializeField]
        [Header("素早さテキスト")]
        Text _agilityText;
        [SerializeField]
        [Header("素早さアイコン")]
        Image _agilityIconImage;

        [SerializeField]
        [Header("Input Action Event Trigger")]
        InputActionEventTrigger _inputActionEventTrigger;

        [SerializeField]
        [Header("GrayOut UI")]
        GrayOuter _grayOuter;

        [SerializeField]
        [Header("選択枠")]
        GameObject _selectedFrame;

        /// <summary>
        /// Bind sets this and ChangeGrayOuted uses it. Bind fetches it before subscribing to
        /// IsGrayOuted, so gray-out changes always find a thumbnail.
        /// </summary>
        CommonUnitThumbnail _commonUnitThumbnail;

        public void Bind(ISupportCharacterPartsViewModel supportCharacterPartsViewModel)
        {
            _commonUnitThumbnail = _characterThumnailNode.Instance.GetComponent<CommonUnitThumbnail>();
            // The thumbnail gets its own view model from the card's view model rather than being
            // filled field by field here.
            _commonUnitThumbnail.Bind(supportCharacterPartsViewModel.CharacterThumbnailViewModel, true, true, false);
            _userNameText.text = supportCharacterPartsViewModel.UserName;
            _characterNameText.text = supportCharacterPartsViewModel.CharacterName;
            _hpText.text = supportCharacterPartsViewModel.Hp.ToString();
            _attacText.text = supportCharacterPartsViewModel.Attack.ToString();
            _defenseText.text = supportCharacterPartsViewModel.Defense.ToString();
            _agilityText.text = supportCharacterPartsViewModel.Agility.ToString();
            // Each icon loads on its own. Its Image object is switched on only once its own sprite
            // has been set.
            LoadParameterIcon(CharacterStatusParameterType.Hp, _hpIconImage);
            LoadParameterIcon(CharacterStatusParameterType.Attack, _attacIconImage);
            LoadParameterIcon(CharacterStatusParameterType.Defense, _defenseIconImage);
            LoadParameterIcon(CharacterStatusParameterType.Agility, _agilityIconImage);

            SetUpInputActionClickEvent(supportCharacterPartsViewModel);
            SetUpInputActionLongPressEvent(supportCharacterPartsViewModel);

            supportCharacterPartsViewModel.IsGrayOuted
                .Subscribe(ChangeGrayOuted)
                .AddTo(this);
        }

        void LoadParameterIcon(CharacterStatusParameterType type, Image image)
        {
            CommonIconLoader.LoadParameterIconImage(type)
                .Subscribe(sprite =>
                {
                    image.sprite = sprite;
                    image.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        /// <summary>
        /// One flag drives three visuals together: the selected frame is shown while grayed out,
        /// the overlay switches gray-out mode, and the thumbnail changes material. Turning gray-out
        /// off therefore hides the frame as well.
        /// </summary>
        void ChangeGrayOuted(bool grayOut)
        {
            _selectedFrame.SetActive(grayOut);
            _grayOuter.SetGrayOutMode(grayOut);
            _commonUnitThumbnail.ChangeMaterialCharacterGrayOuted(grayOut);
        }

        /// <summary>
        /// Listens for both click and long press on the trigger but passes only clicks on. The
        /// long-press method applies the opposite filter, so each input reaches exactly one view
        /// model callback.
        /// </summary>
        void SetUpInputActionClickEvent(ISupportCharacterPartsViewModel supportCharacterPartsViewModel)
        {
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click | InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => supportCharacterPartsViewModel.OnClickEvent())
                .AddTo(this);
        }

        /// <summary>
        /// Uses the same trigger stream as the click setup, filtered to long presses only.
        /// </summary>
        void SetUpInputActionLongPressEvent(ISupportCharacterPartsViewModel supportCharacterPartsViewModel)
        {
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click | InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.LongPress)
                .Subscribe(_ => supportCharacterPartsViewModel.OnLongPressEvent())
                .AddTo(this);
        }
    }
}

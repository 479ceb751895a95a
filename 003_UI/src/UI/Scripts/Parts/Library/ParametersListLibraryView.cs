/*
 * Shows a character's library stats: element icon, name and colour, character type, and the level,
 * HP, attack, defence and agility ranges for one grade. Bind fills everything once and wires the
 * two grade buttons. Each press asks the view model to step its grade and then redraws from the
 * view model's CurrentGradeNumber. UpdetaParameter reads every stat from ParameterMap at that
 * grade and disables a button when the grade sits at the matching end of the range. Icons load
 * asynchronously, and each image is made active only when its sprite arrives.
 */
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.UIEnum;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using Program.Scripts.Extensions;
using Program.Scripts.Domains.Character;
using UniRx;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Library
{
    public class ParametersListLibraryView : MonoBehaviour
    {
        [SerializeField, Header("属性アイコン")]
        Image _manaIconImage;

        [SerializeField, Header("属性テキスト")]
        Text _manaText;

        [SerializeField, Header("キャラクタータイプアイコン")]
        Image _unitTypeIconImage;

        [SerializeField, Header("キャラクタータイプテキスト")]
        Text _unitTypeText;

        [SerializeField, Header("最大レベルテキスト")]
        Text _maxLevelNumberText;

        [SerializeField, Header("グレード画像")]
        Image _gradeImage;

        [SerializeField, Header("スライドボタン：退")]
        Button _gradePreviousButton;

        [SerializeField, Header("スライドボタン：進")]
        Button _gradeNextButton;

        [SerializeField, Header("HPアイコン")]
        Image _hpIconImage;

        [SerializeField, Header("HP最小値テキスト")]
        Text _minHpNumberText;

        [SerializeField, Header("HP最大値テキスト")]
        Text _maxHpNumberText;

        [SerializeField, Header("攻撃力アイコン")]
        Image _attackIconImage;

        [SerializeField, Header("攻撃力最小値テキスト")]
        Text _minAttackNumberText;

        [SerializeField, Header("攻撃力最大値テキスト")]
        Text _maxAttackNumberText;

        [SerializeField, Header("防御力アイコン")]
        Image _defenseIconImage;

        [SerializeField, Header("防御力最小値テキスト")]
        Text _minDefenseNumberText;

        [SerializeField, Header("防御力最大値テキスト")]
        Text _maxDefenseNumberText;

        [SerializeField, Header("素早さアイコン")]
        Image _agilityIconImage;

        [SerializeField, Header("素早さ最小値テキスト")]
        Text _minAgilityNumberText;

        [SerializeField, Header("素早さ最大値テキスト")]
        Text _maxAgilityNumberText;

        public void Bind(IParametersListLibraryViewModel viewModel)
        {
            //属性情報の初期化
            LoadManaIcon(viewModel.ManaType);
            _manaText.text = viewModel.ManaType.ToDisplayName();
            InitializeManaTextColor(viewModel.ManaType);
            //キャラクタータイプの初期化
            LoadUnitTypeIcon(viewModel.CharacterType);
            _unitTypeText.text = viewModel.CharacterType.ToDisplayName();
            //各ステータス初期化
            UpdetaParameter(viewModel);
            //グレードを変更するボタンの登録
            SubscribeGradeButton(viewModel);

            // The stat icons depend only on the stat type, not the grade, so they are loaded once
            // here and not on each grade change.
            var parameterDictionary = GetParameterDictionary();
            //ステータス情報のアイコンを初期化
            foreach (var parameterPair in parameterDictionary)
            {
                LoadParametersTypeIcon(parameterPair.Key, parameterPair.Value);
            }
        }

        void SubscribeGradeButton(IParametersListLibraryViewModel viewModel)
        {
            // The grade is stepped before redrawing so that UpdetaParameter reads the new
            // CurrentGradeNumber; both subscriptions end when this object is destroyed.
            _gradePreviousButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.PreviousGrade();
                UpdetaParameter(viewModel);
            }).AddTo(this);

            _gradeNextButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.NextGrade();
                UpdetaParameter(viewModel);
            }).AddTo(this);

            // A separate merged subscription plays the click sound for either button, independent
            // of the grade handlers.
            Observable.Merge(_gradeNextButton.OnClickAsObservable(), _gradePreviousButton.OnClickAsObservable()).Subscribe(_ =>
            {
                SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            });
        }

        /// <summary>
        /// Called from Bind and after each grade button press. Every text is overwritten, so
        /// nothing from the previous grade remains except the grade sprite until its load
        /// completes.
        /// </summary>
        void UpdetaParameter(IParametersListLibraryViewModel viewModel)
        {
            // Read once so that the grade icon, every stat and both button states use the same
            // grade.
            var gradeNumber = viewModel.CurrentGradeNumber;

            //グレード情報の初期化
            LoadGradeIcon(gradeNumber);

            //各ステータス情報の初期化
            _maxLevelNumberText.text = viewModel.ParameterMap[gradeNumber].MaxLevel.ToString();
            _maxHpNumberText.text = viewModel.ParameterMap[gradeNumber].MaxHp.ToString();
            _minHpNumberText.text = viewModel.ParameterMap[gradeNumber].MinHp.ToString();
            _maxAttackNumberText.text = viewModel.ParameterMap[gradeNumber].MaxAttack.ToString();
            _minAttackNumberText.text = viewModel.ParameterMap[gradeNumber].MinAttack.ToString();
            _maxDefenseNumberText.text = viewModel.ParameterMap[gradeNumber].MaxDefense.ToString();
            _minDefenseNumberText.text = viewModel.ParameterMap[gradeNumber].MinDefense.ToString();
            _maxAgilityNumberText.text = viewModel.ParameterMap[gradeNumber].MaxAgility.ToString();
            _minAgilityNumberText.text = viewModel.ParameterMap[gradeNumber].MinAgility.ToString();         

            //グレードを変更可否のステータスを更新する
            _gradeNextButton.interactable = !(gradeNumber == viewModel.MaxGradeNumber);
            _gradePreviousButton.interactable = !(gradeNumber == viewModel.MinGradeNumber);
        }

        Dictionary<CharacterStatusParameterType, Image> GetParameterDictionary()
        {
            // A new map is built on each call, pairing each stat type with the image that shows
            // its icon.
            var parameterDictionary = new Dictionary<CharacterStatusParameterType, Image>
           {
                { CharacterStatusParameterType.Hp, _hpIconImage },
                { CharacterStatusParameterType.Attack, _attackIconImage },
                { CharacterStatusParameterType.Defense, _defenseIconImage },
                { CharacterStatusParameterType.Agility, _agilityIconImage }
           };

            return parameterDictionary;
        }

        void LoadManaIcon(ManaType manaType)
        {
            // The image is not hidden first, so until the sprite loads it shows whatever it showed
            // before.
            CommonIconLoader.LoadManaIconImage(manaType).
                Subscribe(sprite =>
                {
                    _manaIconImage.sprite = sprite;
                    _manaIconImage.gameObject.SetActive(true);
                });

        }

        void LoadUnitTypeIcon(CharacterType characterType)
        {
            CommonIconLoader.LoadUnitTypeIconImage(characterType).
                Subscribe(sprite =>
                {
                    _unitTypeIconImage.sprite = sprite;
                    _unitTypeIconImage.gameObject.SetActive(true);
                });
        }

        void LoadGradeIcon(int grade)
        {
            // Reloaded on every grade change through UpdetaParameter.
            CommonGradeImageLoader.LoadGradeIconWithoutBG(grade).
                Subscribe(sprite =>
                {
                    _gradeImage.sprite = sprite;
                    _gradeImage.gameObject.SetActive(true);
                });
        }

        /// <summary>
        /// Takes the target image as a parameter, so one method serves all four stat icons from
        /// GetParameterDictionary.
        /// </summary>
        void LoadParametersTypeIcon(CharacterStatusParameterType parameterType, Image image)
        {
            CommonIconLoader.LoadParameterIconImage(parameterType).
                Subscribe(sprite =>
                {
                    image.sprite = sprite;
                    image.gameObject.SetActive(true);
                });
        }

        void InitializeManaTextColor(ManaType manaType)
        {
            // Each listed element type gets a fixed, fully opaque text colour.
            switch (manaType)
            {
                case ManaType.Red:
                    _manaText.color = new Color32( 242, 36, 53, 255);
                    break;
                case ManaType.Blue:
                    _manaText.color = new Color32(51, 153, 255, 255);
                    break;
                case ManaType.Green:
                    _manaText.color = new Color32(85, 204, 61, 255);
                    break;
                case ManaType.Black:
                    _manaText.color = new Color32(158, 89, 255, 255);
                    break;
                case ManaType.White:
                    _manaText.color = new Color32(255, 238, 153, 255);
                    break;
                case ManaType.Normal:
                    _manaText.color = new Color32(178, 178, 178, 255);
                    break;
                // An unlisted element type leaves the text colour as it was.
                default:
                    break;
            }
        }
    }
}

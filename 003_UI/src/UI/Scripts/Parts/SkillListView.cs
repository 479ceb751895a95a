/*
 * Fills the skill panel, one slot per skill category, with name, description, icon, mana markers
 * and cool-down turns. Every per-slot array is indexed by the numeric value of SkillCategory, so
 * the serialized arrays must follow that enum's order. Bind hides all slots and fills those
 * present in the given list through InitUISkill. When a status-detail view model is passed, it
 * also refills the panel from that model's per-grade skill map each time the selected grade
 * changes. Icon loads are asynchronous and set both the sprite and its visibility when they
 * arrive; their subscriptions end when this component is destroyed.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Common.AssetBundle;
using Program.Scripts.Domains.Character.Skill;
using UI.Scripts.UIEnum;
using IStatusDetailSlideListAViewModel = UI.Scripts.Interfaces.Library.IStatusDetailSlideListAViewModel;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// スキル一覧バーのView
    /// </summary>
    public class SkillListView : MonoBehaviour
    {
        /// <summary> クールタイムを表示しない際の文字列 </summary>
        private const string DISABLE_RECAST_TURN_STRING = "-";
        
        /// <summary> 最大表示スキルマナ数 </summary>
        private const int SKILL_MANA_TEXT_MAX_COUNT = 6;

        /// <summary> スキル強化中であることを知らせるテキスト </summary>
        [SerializeField] Image _skillPowerUpTextImage;
        
        /// <summary> スキル種類別本体 </summary>
        [SerializeField] GameObject[] _skillToggles;
        
        /// <summary> スキルアイコン </summary>
        [SerializeField] Image[] _skillIcons;

        /// <summary> マナアイコン </summary>
        [SerializeField] Image[] _manaIcon;

        /// <summary> マナ数テキスト（通常攻撃用）</summary>
        [SerializeField] Text[] _basicSkillManaTexts; 

        /// <summary> マナ数テキスト（奥義１用）</summary>
        [SerializeField] Text[] _activeSkill1ManaTexts; 

        /// <summary> マナ数テキスト（奥義２用）</summary>
        [SerializeField] Text[] _activeSkill2ManaTexts; 

        /// <summary> クールタイムテキスト </summary>
        [SerializeField] Text[] _recastTurn;

        /// <summary> スキル名テキスト </summary>
        [SerializeField] Text[] _name;
        
        /// <summary> スキル効果テキスト </summary>
        [SerializeField] Text[] _description;

        /// <summary>
        /// スキル一覧のViewのバインド
        /// 通常属性は0を渡していますが、ただセットするために使われています。
        /// 奥義ステータス詳細では0以外の数値を入れている。
        /// </summary>
        /// <param name="viewModelList">ビューにバインドする値</param>
        public void Bind(List<ISkillListViewModel> viewModelList, IStatusDetailSlideListAViewModel slideListwiewModel = null,bool hasSkillChange = false)
        {
            // Starting with every slot hidden means a category missing from the list stays
            // invisible.
            foreach (var skillToggle in _skillToggles) {
                skillToggle.SetActive(false);
            }

            InitUISkill(viewModelList);

            // Only the status-detail screen passes this view model; the grade stream then replaces
            // the skills shown, and the subscription lasts as long as this component.
            if (slideListwiewModel != null) {
                slideListwiewModel.ParametersListLibraryViewModel.GradeIndexAsObservable
                .Subscribe(grade => {
                    // ParameterSkillMap is looked up by the grade index just received.
                    var skillList = slideListwiewModel.ParameterSkillMap[grade];

                    // Slots are hidden first so categories absent from the new grade are not shown.
                    foreach (var skillToggle in _skillToggles) {
                        skillToggle.SetActive(false);
                    }
                    InitUISkill(skillList);
                })
                .AddTo(this);
            }

            // The power-up notice depends only on hasSkillChange and does not change with grade.
            _skillPowerUpTextImage.gameObject.SetActive(hasSkillChange);
        }

        private void InitUISkill(List<ISkillListViewModel> viewModelList)
        {
            foreach (var viewModel in viewModelList)
            {
                // Null entries are skipped, so their slots stay hidden.
                if (viewModel == null)
                {
                    continue;
                }
                _skillToggles[(int) viewModel.Category].SetActive(true);
                _name[(int) viewModel.Category].text = viewModel.Name;
                _description[(int) viewModel.Category].text = viewModel.Description;

                // Auto skills have no mana or cool-down here, so their mana icon, markers and turn
                // text are left untouched.
                if (viewModel.Category != SkillCategory.AutoSkill)
                {
                    // The slot index is copied into a local for the callback, which runs after the
                    // icon has loaded.
                    var index = (int) viewModel.Category;
                    CommonIconLoader.LoadManaIconImage(viewModel.Mana)
                        .Subscribe(sprite =>
                        {
                            _manaIcon[index].sprite = sprite;
                            _manaIcon[index].gameObject.SetActive(true);
                        }).AddTo(this);
                    SetManaText(viewModel.Category, viewModel.Mana);
                    SetRecastTurn(viewModel.Category, viewModel.MaxRecastTurn);
                }

                // The Image is fetched before loading so the callback writes to this entry's slot.
                var iconImage = _skillIcons[(int) viewModel.Category];
                LoadSkillIcon(viewModel.Category, viewModel.ResourceID)
                    .Subscribe(sprite =>
                    {
                        iconImage.sprite = sprite;
                        iconImage.gameObject.SetActive(true);
                    }).AddTo(this);
            }
        }

        /// <summary>
        /// スキルカテゴリー別にスキルアイコンをロードする
        /// </summary>
        /// <param name="category">スキルカテゴリー</param>
        /// <param name="skillIconID">スキルアイコンID</param>
        private IObservable<Sprite> LoadSkillIcon(SkillCategory category, string skillIconID)
        {
            // A null or empty ID yields an empty stream, so the slot's icon is neither changed nor
            // shown.
            if (string.IsNullOrEmpty(skillIconID))
            {
                return Observable.Empty<Sprite>();
            }

            // Each category has its own loader; a category outside these four also gets an empty
            // stream.
            switch (category)
            {
                case SkillCategory.BasicSkill:
                    return NormalAttackIconLoader.Load(skillIconID);
                case SkillCategory.ActiveSkill1:
                    return BattleResourceImageUnitLoader.LoadFirstSkillIcon(skillIconID);
                case SkillCategory.ActiveSkill2:
                    return BattleResourceImageUnitLoader.LoadSecondSkillIcon(skillIconID);
                case SkillCategory.AutoSkill:
                    return AutoSkillIconImageLoader.Load(skillIconID);
                default:
                    return Observable.Empty<Sprite>();
            }
        }

        /// <summary>
        /// スキルクールタイムをViewに反映
        /// </summary>
        /// <param name="category">スキルカテゴリー</param>
        /// <param name="recastTurn">スキルクールタイム</param>
        private void SetRecastTurn(SkillCategory category , int recastTurn)
        {
            // The category whose numeric value is 0 shows "-" instead of a turn count; the others
            // show the number, such as "3".
            _recastTurn[(int)category].text = recastTurn.ToString();
            if ((int) category == 0)
            {
                _recastTurn[(int) category].text = DISABLE_RECAST_TURN_STRING;
            }
            _recastTurn[(int) category].gameObject.SetActive(true);
        }

        /// <summary>
        /// スキルのマナをひと目でわかるようにViewに反映
        /// </summary>
        /// <param name="category">スキルカテゴリー</param>
        /// <param name="mana">スキルマナ</param>
        private void SetManaText(SkillCategory category, ManaType mana)
        {
            // ManaType values 1 to 6 map to indexes 0 to 5 of the category's marker array, while a
            // value of 0 or above 6 shows no marker; a mana of 2, for example, turns on the second
            // text of that category.
            if ((int) mana - 1 >= SKILL_MANA_TEXT_MAX_COUNT || (int) mana - 1 < 0)  
            {
                return;
            }

            // Only the marker for this mana is turned on. Auto skills show no marker, and an
            // unknown category throws ArgumentOutOfRangeException.
            switch (category)
            {
                case SkillCategory.BasicSkill:
                    this._basicSkillManaTexts[(int) mana - 1].gameObject.SetActive(true);
                    break;
                case SkillCategory.ActiveSkill1:
                    this._activeSkill1ManaTexts[(int) mana - 1].gameObject.SetActive(true);
                    break;
                case SkillCategory.ActiveSkill2:
                    this._activeSkill2ManaTexts[(int) mana - 1].gameObject.SetActive(true);
                    break;
                case SkillCategory.AutoSkill:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("category", category, null);
            }
        }
    }
}

/*
 * Shows the chosen base character's status before evolution, the gold cost and the required
 * materials, and passes cancel and confirm clicks to the view model. Bind must be given the view
 * model. It subscribes to the character, gold, material, slide list and CanEvolved streams, and
 * the matching parts of the screen are redrawn each time one of them emits. Start loads the fixed
 * stat, lock, max and gold icons, which do not depend on the view model. Every subscription is
 * tied to this component with AddTo(this), so it is disposed when the component is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Character.Evolution;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page.Character
{
    /// <summary>
    /// キャラ進化Viewの確認画面側
    /// </summary>
    public class CharacterEvolutionConfirmView : MonoBehaviour
    {
        /// <summary>
        /// Format for the experience percentage text. The rate is truncated to an integer, not
        /// rounded, so an ExperienceRate of 0.456 gives (int)45.6 = 45 and shows "45%".
        /// </summary>
        private const string GAUGE_FORMAT = "{0}%";

        //立ち絵
        [SerializeField, Tooltip("キャラクター立ち絵")]
        private Image _characterImage;

        // キャラクター名
        [SerializeField, Tooltip("キャラクター名")]
        private Text _characterName;

        //ロックアイコン
        [SerializeField, Tooltip("ロックアイコン")]
        private Image _characterLockIcon;

        // タイプアイコン
        [SerializeField, Tooltip("タイプアイコン")]
        private Image _characterTypeIcon;

        // グレード画像(小)
        [SerializeField, Tooltip("グレード画像（小）")]
        private Image _characterGradeSmallImage;

        // キャラクターレベル
        [SerializeField, Tooltip("キャラクターレベル")]
        private Text _characterLevelText;

        //Levelアップ時最大レベルに達したとき
        [SerializeField, Tooltip("レベルマックスアイコン")] 
        private Image _levelMaxIcon;

        //経験値バー
        [SerializeField, Tooltip("経験値ゲージ")]
        private Image _experianceGaugeImage;
        
        //何パーセント貯まっているか
        [SerializeField, Tooltip("獲得経験値割合(%)")] 
        private Text _experianceRateText;

        //キャラクターHP
        [SerializeField, Tooltip("キャラクターHP")]
        private Text _characterHpText;

        // キャラクターHPアイコン
        [SerializeField, Tooltip("キャラクターHPアイコン")]
        private Image _characterHpIconImage;

        // キャラクター攻撃
        [SerializeField, Tooltip("キャラクター攻撃")]
        private Text _characterAttackText;

        // キャラクター攻撃アイコン
        [SerializeField, Tooltip("キャラクター攻撃アイコン")]
        private Image _characterAttackIconImage;

        // キャラクター防御
        [SerializeField, Tooltip("キャラクター防御")]
        private Text _characterDefenseText;

        // キャラクター防御アイコン
        [SerializeField, Tooltip("キャラクター防御アイコン")]
        private Image _characterDefenseIconImage;

        // キャラクター素早さ
        [SerializeField, Tooltip("キャラクター素早さ")]
        private Text _characterAgilityText;

        // キャラクター素早さアイコン
        [SerializeField, Tooltip("キャラクター素早さアイコン")]
        private Image _characterAgilityIconImage;

        // 必要ゴールド数
        [SerializeField, Tooltip("必要ゴールド数")]
        private Text _needGoldAmountText;

        /// <summary>
        /// Gold icon beside the required gold text, filled in Start from LoadGoldIcon.
        /// </summary>
        [SerializeField]
        private Image _needGoldNumberIcon;

        //ThumbnailのNodeList
        [SerializeField, Tooltip("必要アイテムサムネイルNodeのリスト")]
        private List<NodeFactory> _commonItemThumbnailNodeList;

        //アイテムがたりていた場合に表示するテキスト
        [SerializeField, Tooltip("充分なアイテムがある際に表示するテキストのリスト")]
        private List<Text> _enoughEvolutionItemAmountTextList;

        //アイテムが足りていなかった場合に表示するテキスト
        [SerializeField, Tooltip("アイテムが不足していた際に表示するテキストのリスト")]
        private List<Text> _lackEvolutionItemAmountTextList;

        //アイテム個数を表示するテキスト
        [SerializeField, Tooltip("アイテムの必要数を表示するテキストのリスト")]
        private List<Text> _needEvolutionItemAmountTextList;

        //スライドリスト
        [SerializeField, Tooltip("スライドリストR Node")]
        private NodeFactory _slideListRNode;

        // キャンセルボタン
        [SerializeField, Tooltip("キャンセルボタン")]
        private Button _cancelButton;

        //決定ボタン
        [SerializeField, Tooltip("決定ボタン")]
        private Button _determinationButton;

        /// <summary>
        /// Wires the display streams first, then the two buttons. Each call adds new subscriptions
        /// and keeps the earlier ones, so calling it twice would send each click to the view model
        /// twice.
        /// </summary>
        public void Bind(ICharacterEvolutionConfirmViewModel viewModel)
        {
            // Display bindings are set up before the button handlers, so the screen shows the view
            // model's current data as soon as it is bound.
            BindView(viewModel);
            _cancelButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Cancel is always forwarded. Unlike the confirm button, its interactable
                    // state is not changed here.
                    viewModel.OnClickCancelButton();
                })
                .AddTo(this);

            viewModel
                .CanEvolved
                .Subscribe(canEvolve =>
                {
                    // The confirm button is enabled only while CanEvolved is true. Unity's Button
                    // does not raise clicks while it is not interactable, so the click handler
                    // below does no check of its own.
                    _determinationButton.interactable = canEvolve;
                })
                .AddTo(this);

            _determinationButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // Forwards the confirm click with no extra check, because CanEvolved already
                    // gates the button above.
                    viewModel.OnClickDeterminationButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Subscribes the read-only parts of the screen, and each one redraws on every emission.
        /// The gold text uses SubscribeToText, so the amount is shown without any formatting.
        /// </summary>
        private void BindView(ICharacterEvolutionConfirmViewModel viewModel)
        {
            //キャラクター選択
            viewModel
                .BaseCharaParameter
                .Subscribe(SetCharacterStatusBeforeEvolution)
                .AddTo(this);

            //必要ゴールド数
            viewModel
                .RequiredGoldAmount
                .SubscribeToText(_needGoldAmountText)
                .AddTo(this);

            //必要素材
            viewModel
                .RequierdMaterialList
                .Subscribe(SetRequierdMaterialThumbnails)
                .AddTo(this);

            //スライドリスト
            viewModel
                .SlideListRViewModel
                .Subscribe(list => 
                {
                    // Each new slide list view model is bound to the same SlideListRView instance.
                    // The component is looked up again on every emission.
                    _slideListRNode.Instance
                        .GetComponent<SlideListRView>()
                        .Bind(list);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 強化前の必要情報を表示するメソッド
        /// </summary>
        private void SetCharacterStatusBeforeEvolution(
            BaseCharacterParameter parameter)
        {
            //キャラクターの立ち絵Set
            MyPageCharacterImageLoader
                .LoadWholeCharacter(parameter.ResourceID)
                .SubscribeToImage(_characterImage)
                .AddTo(this);

            // キャラクタータイプ Icon Set
            CommonIconLoader
                .LoadUnitTypeIconImage(parameter.CharacterType)
                .SubscribeToImage(_characterTypeIcon)
                .AddTo(this);

            // グレードアイコン Set
            CommonGradeImageLoader
                .LoadGradeIconWithoutBG(parameter.Grade)
                .SubscribeToImage(_characterGradeSmallImage)
                .AddTo(this);

            //キャラクター名
            _characterName.text = parameter.Name;

            //ロックアイコン
            _characterLockIcon.gameObject.SetActive(parameter.IsLock);

            //キャラクターレベル
            _characterLevelText.text = string.Format("Lv{0}", parameter.Level);
            //レベルマックスアイコン
            _levelMaxIcon.gameObject.SetActive(parameter.IsLevelMax);

            //HP
            _characterHpText.text = parameter.Hp.ToString();

            //攻撃
            _characterAttackText.text = parameter.Attack.ToString();
            //防御
            _characterDefenseText.text = parameter.Defense.ToString();
            //素早さ
            _characterAgilityText.text = parameter.Agility.ToString();

            //経験値ゲージ
            _experianceGaugeImage.fillAmount = parameter.ExperienceRate;
            // fillAmount takes the raw rate, which is expected to be between 0 and 1, while the
            // text multiplies it by 100 before truncating. A rate of 1.0 fills the bar and shows
            // "100%".
            _experianceRateText.text = string.Format(GAUGE_FORMAT, 
                (int)(parameter.ExperienceRate * 100));
        }
        
        /// <summary>
        /// 必要アイテムサムネイルをセットするメソッド
        /// </summary>
        /// <param name="requierdMaterialList"></param>
        private void SetRequierdMaterialThumbnails(
            List<ICharacterEvolutionRequierdMaterialViewModel> 
                requierdMaterialList)
        {
            //アイテムサムネイルの初期化表示
            _commonItemThumbnailNodeList.ForEach(node => 
                node.gameObject.SetActive(false));

            // Every slot and all three text kinds are hidden first. Slots the new list does not
            // fill, for example leftovers from a previously selected character, stay hidden.
            _enoughEvolutionItemAmountTextList.ForEach(amountText =>
                amountText.gameObject.SetActive(false));

            // Lack texts are hidden here as well. SetHasMaterialText then turns on only one of the
            // lack or enough texts for each slot that is used.
            _lackEvolutionItemAmountTextList.ForEach(lack =>
                lack.gameObject.SetActive(false));

            // The four lists are indexed by the same slot number. The text lists therefore need at
            // least as many entries as _commonItemThumbnailNodeList, because itemCount is capped
            // only by the node list.
            _needEvolutionItemAmountTextList.ForEach(need =>
                need.gameObject.SetActive(false));

            //必要数がNodeListより多いことは考えない
            var itemCount = Mathf.Min(requierdMaterialList.Count,
                _commonItemThumbnailNodeList.Count);

            // The list is first cut to the node count, then materials needing zero are dropped,
            // then the rest are sorted from smallest to largest required amount. The index is the
            // position in this sorted result. Example with 4 nodes and amounts [5, 0, 2]: all 3
            // are taken, the 0 is dropped, and the order becomes [2, 5], so slot 0 shows 2, slot 1
            // shows 5, and slots 2 and 3 stay hidden. Because the cut comes before the filter, a
            // material past the node count is dropped even when an earlier entry needed zero.
            requierdMaterialList.Take(itemCount)
                .Where(item => item.RequiedMaterialAmount > 0)
                .OrderBy(item => item.RequiedMaterialAmount)
                .Foreach((viewModel, index) =>
                {
                    //ThumbnailをSet
                    _commonItemThumbnailNodeList[index].gameObject.SetActive(true);
                    // The slot is activated before its thumbnail component is bound with that
                    // material's parameters.
                    _commonItemThumbnailNodeList[index].Instance
                        .GetComponent<CommonItemThumbnail>()
                        .Bind(viewModel.MaterialThumbnailParam);
                    
                    //必要な個数とそのテキスト表示
                    var requierdAmount = viewModel.RequiedMaterialAmount;
                    // Only slots that are actually used get their required-amount text shown.
                    _needEvolutionItemAmountTextList[index].gameObject.SetActive(true);
                    _needEvolutionItemAmountTextList[index].text =
                        requierdAmount.ToString();
                    
                    //所持してる個数と充足してるものかどうか
                    var hasAmount = viewModel.HasMaterialAmount;
                    // Chooses between the enough and lack texts for this slot from the owned and
                    // required counts.
                    SetHasMaterialText(hasAmount, requierdAmount, index);
                });
        }

        /// <summary>
        /// 所持数に応じて表示するUIを変更するメソッド
        /// </summary>
        /// <param name="hasAmount"></param>
        /// <param name="requiredAmount"></param>
        private void SetHasMaterialText(int hasAmount, int requiredAmount, int index)
        {
            // Owning exactly the required amount counts as enough. With 3 owned and 3 required the
            // enough text shows "3". With 2 owned it goes to the lack text and shows "2".
            if (hasAmount < requiredAmount)
            {
                _enoughEvolutionItemAmountTextList[index].gameObject.SetActive(false);
                _lackEvolutionItemAmountTextList[index].text = hasAmount.ToString();
                _lackEvolutionItemAmountTextList[index].gameObject.SetActive(true);
                // The return skips the enough branch, so only one of the two texts is ever active
                // for a slot.
                return;
            }
            _lackEvolutionItemAmountTextList[index].gameObject.SetActive(false);
            _enoughEvolutionItemAmountTextList[index].text = hasAmount.ToString();
            _enoughEvolutionItemAmountTextList[index].gameObject.SetActive(true);
        }

        /// <summary>
        /// Unity calls this once before the first frame. The icons here do not depend on the view
        /// model, so it does not matter whether Bind runs before or after it.
        /// </summary>
        private void Start()
        {
            #region Imageのセット

            //HPアイコン
            CommonIconLoader
                .LoadParameterIconImage(CharacterStatusParameterType.Hp)
                .SubscribeToImage(_characterHpIconImage)
                .AddTo(this);
            //攻撃アイコン
            CommonIconLoader
                .LoadParameterIconImage(CharacterStatusParameterType.Attack)
                .SubscribeToImage(_characterAttackIconImage)
                .AddTo(this);
            //防御アイコン
            CommonIconLoader
                .LoadParameterIconImage(CharacterStatusParameterType.Defense)
                .SubscribeToImage(_characterDefenseIconImage)
                .AddTo(this);
            //素早さアイコン
            CommonIconLoader
                .LoadParameterIconImage(CharacterStatusParameterType.Agility)
                .SubscribeToImage(_characterAgilityIconImage)
                .AddTo(this);

            //ロックアイコン
            CommonIconLoader.LoadLockIcon()
                .SubscribeToImage(_characterLockIcon)
                .AddTo(this);

            //MAXアイコン
            CommonIconLoader.LoadMaxIconImage()
                .SubscribeToImage(_levelMaxIcon)
                .AddTo(this);
            //必要ゴールド数のアイコン
            CommonIconLoader.LoadGoldIcon()
                .SubscribeToImage(_needGoldNumberIcon)
                .AddTo(this);

            #endregion
        }
    }
}

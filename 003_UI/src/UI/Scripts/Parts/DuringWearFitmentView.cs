/*
 * Displays one worn equipment item. Bind builds click and long-press streams from the input
 * trigger. When a view model is given, Bind stores it, starts the image loads and fills the level
 * label. With null, it hides the lock icon and empties the level text. LoadImage reads the stored
 * view-model field, so it only works after Bind has assigned it. Callers should read
 * OnClickObservable and OnLongClickObservable after Bind, because Bind creates them.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class DuringWearFitmentView : MonoBehaviour
    {
        /// <summary>
        /// 置き換え対象の文字列
        /// </summary>
        private const string ReplaceText = "{99}";

        /// <summary>装備品の画像</summary>
        [SerializeField]
        private Image _equipmentImage;
        
        /// <summary>装備品の鍵画像</summary>
        [SerializeField]
        private Image _lockIcon;

        /// <summary>装備品のグレード表示用の画像</summary>
        [SerializeField]
        private Image _gradeMediumImage;

        /// <summary>装備品のレベル</summary>
        [SerializeField]
        private Text _equipmentLevel;
        
        /// <summary>装備詳細ベース</summary>
        [SerializeField]
        private GameObject _setEquipDetailBase;

        /// <summary>長押し判定用のTrigger</summary>
        [SerializeField]
        private InputActionEventTrigger _eventTrigger;

        private IDuringWearFitmentViewModel _duringWearFitmentViewModel;

        /// <summary>
        /// Null until Bind runs, and each Bind replaces it with a new filter over the trigger's
        /// input stream.
        /// </summary>
        public IObservable<InputActionType> OnClickObservable { get; private set; }
        public IObservable<InputActionType> OnLongClickObservable { get; private set; }

        public void Bind(IDuringWearFitmentViewModel duringWearFitmentViewModel)
        {
            // These defaults apply when the view model is null: empty level text and a hidden lock
            // icon.
            string levelLabel = string.Empty;
            bool isLock = false;
            OnClickObservable = _eventTrigger.OnInputActionAsObservable()
                                             .Where(inputActionType =>
                                                        inputActionType == InputActionType.Click);
            OnLongClickObservable = _eventTrigger.OnInputActionAsObservable()
                                                 .Where(inputActionType =>
                                                            inputActionType == InputActionType.LongPress);
            _duringWearFitmentViewModel = duringWearFitmentViewModel;
            if (_duringWearFitmentViewModel != null)
            {
                LoadImage();
                isLock = duringWearFitmentViewModel.IsLock;
                // The template is the label's current text, which the end of Bind then overwrites
                // with the result.
                levelLabel =
                    _equipmentLevel.text.Replace(ReplaceText, duringWearFitmentViewModel.EquipmentLevel.ToString());
                // The detail base is only ever activated in this class, never deactivated, so a
                // later null bind leaves it as it was.
                _setEquipDetailBase.SetActive(true);
            }

            // Lock visibility is decided here regardless of whether the lock sprite has loaded
            // yet.
            _lockIcon.gameObject.SetActive(isLock);
            _equipmentLevel.text = levelLabel;
        }
        
        /// <summary>
        /// The three loads run independently and are tied to this component's lifetime. The
        /// equipment and grade images become active only when their sprite arrives. The lock load
        /// only sets the sprite, since Bind decides the lock's visibility.
        /// </summary>
        private void LoadImage()
        {
            // 装備画像
            PageInnerEquipmentImageLoader.Load(_duringWearFitmentViewModel.EquipmentResourceID)
                                         .Subscribe(sprite =>
                                         {
                                             _equipmentImage.sprite = sprite;
                                             _equipmentImage.gameObject.SetActive(true);
                                         }).AddTo(this);

            // 装備のグレード(中)
            CommonGradeImageLoader.LoadGradeIconWithoutBG(_duringWearFitmentViewModel.EquipmentGrade)
                                  .Subscribe(sprite =>
                                  {
                                      _gradeMediumImage.sprite = sprite;
                                      _gradeMediumImage.gameObject.SetActive(true);
                                  }).AddTo(this);

            // ロック画像表示
            CommonIconLoader.LoadLockIcon()
                            .Subscribe(sprite =>
                            {
                                _lockIcon.sprite = sprite;
                            }).AddTo(this);
        }
    }
}

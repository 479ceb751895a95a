/*
 * Implements the equipment thumbnail view model with plain values set by the caller, and is marked
 * obsolete. Lock state is kept in a reactive property, so assignments to IsLock reach
 * IsLockObservable subscribers. Gray-out is fixed at false and IsTouchable always returns false,
 * so a CommonEquipmentThumbnail bound to it disables its trigger, and its click handlers are
 * empty.
 */
using System;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.Parts
{
    [Obsolete("このクラスは使用せずに別クラスを作成してください。")]
    public class CommonEquipmentThumbnailParam : ICommonEquipmentThumbnailViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonEquipmentThumbnailParam()
        {
            // EquipmentID and EquipmentResourceID are not set here, so they start at 0 and null;
            // assigning false to IsLock matches the property's starting value and raises no
            // notification.
            EquipmentLevel = 0;
            IsGradeDisplay = false;
            Grade = 0;
            TypeId = EquipType.None;
            IsLock = false;
            IsNew = false;
        }

        /// <summary>
        /// 装備ID
        /// </summary>
        public int EquipmentID { get; set; }

        /// <summary>
        /// サムネイル画像アセットバンドルパス
        /// </summary>
        public string EquipmentResourceID { get; set; }

        /// <summary>
        /// レベル
        /// </summary>
        public int EquipmentLevel { get; set; }

        /// <summary>
        /// グレード表示
        /// </summary>
        public bool IsGradeDisplay { get; set; }

        /// <summary>
        /// グレードアイコン
        /// </summary>
        public int Grade { get; set; }

        /// <summary>
        /// タイプ
        /// </summary>
        public EquipType TypeId { get; set; }

        /// <summary>
        /// ロック状態
        /// </summary>
        private readonly ReactiveProperty<bool> _lockState = new BoolReactiveProperty();

        /// <summary>
        /// ロック状態
        /// </summary>
        public bool IsLock
        {
            get
            {
                return _lockState.Value;
            }
            set
            {
                // Assigning the same value again raises nothing; a different value is pushed to
                // every IsLockObservable subscriber, such as the thumbnail's lock icon.
                _lockState.Value = value;
            }
        }

        /// <summary>
        /// New表示判定
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// IsLockの監視
        /// </summary>
        public IObservable<bool> IsLockObservable
        {
            get
            {
                // Returns the property itself, so a new subscriber gets the current lock state at
                // once and then each change.
                return _lockState;
            }
        }

        /// <summary>
        /// グレーアウト判定
        /// </summary>
        private readonly IObservable<bool> _isGrayOuted = new BoolReactiveProperty(false);

        /// <summary>
        /// グレーアウト判定
        /// </summary>
        public IObservable<bool> IsGrayOuted
        {
            get
            {
                // The field is typed as IObservable, so nothing in this class can change it, and
                // subscribers only ever get false.
                return _isGrayOuted;
            }
        }

        /// <summary>
        /// クリック可能かどうか
        /// </summary>
        public bool IsTouchable
        {
            get
            {
                // Always false, so a CommonEquipmentThumbnail bound to this disables its trigger
                // and never calls OnClick or OnLongPress.
                return false;
            }
        }

        /// <summary>
        /// クリック時の処理
        /// </summary>
        public void OnClick()
        {
        }

        /// <summary>
        /// 長押し時の処理
        /// </summary>
        public void OnLongPress()
        {
        }
    }
}

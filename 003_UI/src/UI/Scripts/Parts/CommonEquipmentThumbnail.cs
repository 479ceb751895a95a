/*
 * Draws a reusable equipment thumbnail: picture, level, grade, type, lock and New marks, a
 * gray-out state and tap handling. Bind disposes everything from the previous binding, records the
 * library and New flags, and then sets _viewModel. Start subscribes to that property, so
 * Initialize runs for each non-null model: it writes the level, starts the sprite loads, follows
 * the lock and gray-out streams and wires the input trigger. All of these subscriptions go into
 * _disposables, so the next Bind or OnDestroy tears them down together. In library mode,
 * grayed-out equipment gets a per-type black mask instead of the GrayOuter effect.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Equipment;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CommonEquipmentThumbnail : MonoBehaviour
    {
        #region			メンバ変数

        /// <summary>
        /// レベル
        /// </summary>
        private const string LV_FORMAT = "Lv {0}";

        /// <summary>
        /// サムネイル
        /// </summary>
        [SerializeField]
        private Image _thumbnailImage = default;

        /// <summary>
        /// ユニットレベル表示テキスト
        /// </summary>
        [SerializeField]
        private Text _unitLevelText = default;

        /// <summary>
        /// グレードアイコン
        /// </summary>
        [SerializeField]
        private Image _gradeIconImage = default;

        /// <summary>
        /// タイプアイコン
        /// </summary>
        [SerializeField]
        private Image _typeIconImage = default;

        /// <summary>
        /// 装備ロックアイコン
        /// </summary>
        [SerializeField]
        private Image _lockIconImage = default;

        /// <summary>
        /// 装備New表示アイコン
        /// </summary>
        [SerializeField]
        private Image _newIconImage = default;

        /// <summary>
        /// グレーアウト
        /// </summary>
        [SerializeField]
        private GrayOuter _grayOuter = default;

        /// <summary>
        /// 図鑑用グレーアウト
        /// </summary>
        [SerializeField]
        private GameObject _libraryBlankImageHp;

        /// <summary>
        /// 図鑑用グレーアウト
        /// </summary>
        [SerializeField]
        private GameObject _libraryBlankImageAttack;

        /// <summary>
        /// 図鑑用グレーアウト
        /// </summary>
        [SerializeField]
        private GameObject _libraryBlankImageDefense;

        /// <summary>
        /// 図鑑用グレーアウト
        /// </summary>
        [SerializeField]
        private GameObject _libraryBlankImageAgility;

        /// <summary>
        /// 入力イベント検知オブジェクト
        /// </summary>
        [SerializeField]
        private InputActionEventTrigger _eventTrigger = default;

        /// <summary>
        /// 図鑑かどうか
        /// </summary>
        private bool _isLibrary = default;

        /// <summary>
        /// New装備かどうか
        /// </summary>
        private bool _isNew = default;

        /// <summary>
        /// Setting Value is what starts Initialize, through the subscription made in Start; a model
        /// set before Start is still delivered, because the property hands its current value to a
        /// new subscriber.
        /// </summary>
        public ReactiveProperty<ICommonEquipmentThumbnailViewModel> _viewModel = new ReactiveProperty<ICommonEquipmentThumbnailViewModel>();

        /// <summary>
        /// Disposableオブジェクト
        /// </summary>
        private CompositeDisposable _disposables = new CompositeDisposable();

        #endregion

        #region 非同期Unload

        /// <summary>
        /// 解放
        /// </summary>
        public void Unbind()
        {
            // Binderの解放
            if (_disposables != null)
            {
                // Nulling the field after Dispose stops a second Unbind from disposing again; Bind
                // then makes a fresh container, since a disposed CompositeDisposable disposes
                // anything added to it at once.
                _disposables.Dispose();
                _disposables = null;
            }
        }

        /// <summary>
        /// 画面紐づけ
        /// </summary>
        /// <param name="param">装備描画用インターフェース</param>
        /// <param name="isLibrary">図鑑かどうか 一覧表示の際に図鑑では未取得時グレーアウトにするため</param>
        /// <param name="isNew">New表示を有効にするかどうか</param>
        public void Bind(ICommonEquipmentThumbnailViewModel param, bool isLibrary = false, bool isNew = false)
        {
            // 解放
            Unbind();

            // 作成
            _disposables = new CompositeDisposable();

            // Initialize, SetImages and SetGrayout read these flags, so they must be set before
            // _viewModel changes.
            _isLibrary = isLibrary;
            _isNew = isNew;

            // Hides the previous equipment's picture and type icon while the new ones load.
            _thumbnailImage.gameObject.SetActive(false);
            _typeIconImage.gameObject.SetActive(false);

            // リフレッシュのため一旦ダミーデータを代入
            _viewModel.Value = null;
            // Setting null first forces a notification even when param is the same object as
            // before, because ReactiveProperty skips a set equal to its current value; the filter
            // in Start drops the null.
            _viewModel.Value = param;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(ICommonEquipmentThumbnailViewModel param)
        {
            // レベル表示
            _unitLevelText.text = string.Format(LV_FORMAT, param.EquipmentLevel);

            // Example: a level of 12 shows "Lv 12", while a level of 0 or below hides the text
            // even though it was formatted.
            if (param.EquipmentLevel > 0)
            {
                _unitLevelText.gameObject.SetActive(true);
            }
            else
            {
                _unitLevelText.gameObject.SetActive(false);
            }

            // 各アイコン表示
            SetImages(param);

            // ロックアイコン表示
            param.IsLockObservable
            .Subscribe(isLock =>
            {
                // The lock icon follows every lock change until the next Bind disposes this
                // subscription.
                _lockIconImage.gameObject.SetActive(isLock);
            })
            .AddTo(_disposables);

            // Either the Bind argument or the model's own flag is enough to show New; both must be
            // false to hide it.
            if (_isNew || param.IsNew)
            {
                // Newアイコン表示
                _newIconImage.gameObject.SetActive(true);
            }
            else
            {
                // Newアイコン非表示
                _newIconImage.gameObject.SetActive(false);
            }

            // グレーアウト
            param.IsGrayOuted.Subscribe(SetGrayout).AddTo(_disposables);

            // タッチ可能かどうか
            if (!param.IsTouchable)
            {
                // Returning here registers no handlers, so taps do nothing; the previous binding's
                // handlers were already disposed by Bind.
                _eventTrigger.DisableTrigger();
                return;
            }

            // A touchable model re-enables the trigger, which an earlier non-touchable binding may
            // have disabled.
            SetUpDefaultInputHandler(param);
        }

        /// <summary>
        /// Newアイコンの表示非表示切り替え
        /// </summary>
        /// <param name="equipNew"></param>
        public void SetNewIcon(bool equipNew)
        {
            _newIconImage.gameObject.SetActive(equipNew);
        }

        /// <summary>
        /// デフォルトのタッチハンドラを登録します
        /// </summary>
        /// <param name="param">装備描画用インターフェース</param>
        private void SetUpDefaultInputHandler(ICommonEquipmentThumbnailViewModel param)
        {
            // The trigger passes every action on, whichever type is named; the filters pick each
            // handler's own.
            _eventTrigger.EnableTrigger();
            // This handler's Where filter passes only Click actions, which call OnClick.
            _eventTrigger.OnInputActionAsObservable(InputActionType.LongPress)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => param.OnClick())
                .AddTo(_disposables);

            // This one passes only LongPress actions to OnLongPress; both handlers go into
            // _disposables, so a rebind drops them.
            _eventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.LongPress)
                .Subscribe(_ => param.OnLongPress())
                .AddTo(_disposables);
        }

        /// <summary>
        /// 装備画像表示
        /// </summary>
        /// <param name="param">装備描画用インターフェース</param>
        private void SetImages(ICommonEquipmentThumbnailViewModel param)
        {
            // Each sprite is cleared and the three loaded images are hidden so a reused thumbnail
            // does not keep the previous equipment's graphics; each image comes back only when its
            // own load succeeds.
            _thumbnailImage.sprite = null;
            _thumbnailImage.gameObject.SetActive(false);

            _gradeIconImage.sprite = null;
            _gradeIconImage.gameObject.SetActive(false);

            _typeIconImage.sprite = null;
            _typeIconImage.gameObject.SetActive(false);

            // The lock and New icons only get their sprite reset here; Initialize sets their
            // visibility.
            _lockIconImage.sprite = null;

            _newIconImage.sprite = null;

            {
                // サムネイル
                if (!_isLibrary || !param.IsGrayOuted.ToReadOnlyReactiveProperty().Value)
                {
                    // 図鑑でない場合もしくはグレーアウト表示しない場合のみ読み込む
                    CommonEquipmentThumbnailLoader
                    .Load(param.EquipmentResourceID)
                    .Subscribe(sprite =>
                    {
                        // Reached only if the load was started, either outside the library or with
                        // the gray-out value false when SetImages read it; that value is not read
                        // again, so a later change does not start a load.
                        _thumbnailImage.sprite = sprite;
                        _thumbnailImage.gameObject.SetActive(true);
                    }, ex => // エラーハンドリング
                        {
                            // A failed load is logged under the AssetBundle tag, and the picture
                            // stays hidden.
                            Debug.unityLogger.LogError("AssetBundle", "[Thumbnail]" + ex.Message);
                        })
                    .AddTo(_disposables);
                }
            }

            // グレードアイコン
            if (param.IsGradeDisplay)
            {
                // Loaded only when IsGradeDisplay is true; otherwise the grade icon stays hidden
                // from the reset above.
                CommonGradeImageLoader.LoadGradeIconWithBG(param.Grade)
                .Subscribe(sprite =>
                {
                    _gradeIconImage.sprite = sprite;
                    _gradeIconImage.gameObject.SetActive(true);
                }, ex => // エラーハンドリング
                    {
                        Debug.unityLogger.LogError("AssetBundle", "[GradeSmall]" + ex.Message);
                    })
                .AddTo(_disposables);
            }

            {
                // タイプアイコン
                CommonIconLoader.LoadEquipmentTypeIconImage(param.TypeId)
                .Subscribe(sprite =>
                {
                    // The type icon is loaded for every model, whatever the library, gray-out or
                    // grade flags.
                    _typeIconImage.sprite = sprite;
                    _typeIconImage.gameObject.SetActive(true);
                }, ex => // エラーハンドリング
                    {
                        Debug.unityLogger.LogError("AssetBundle", "[EquipTypeIcon]" + ex.Message);
                    })
                .AddTo(_disposables);
            }

            // The lock and New sprites are fetched on every binding even while hidden, so a later
            // lock change only has to switch the icon on.
            CommonIconLoader.LoadLockIcon()
            .Subscribe(sprite =>
            {
                _lockIconImage.sprite = sprite;
            })
            .AddTo(_disposables);

            CommonIconLoader.LoadNewIconImage()
            .Subscribe(sprite =>
            {
                _newIconImage.sprite = sprite;
            })
            .AddTo(_disposables);
        }

        /// <summary>
        /// グレーアウト表示するかどうか
        /// </summary>
        /// <param name="grayOut">グレーアウト表示判定</param>
        private void SetGrayout(bool grayOut)
        {
            // Library mode never touches GrayOuter, and the other mode never shows the masks; the
            // flag comes from Bind.
            if (_isLibrary)
            {
                // 図鑑画面の場合は黒い装備のマスクをつける

                // 一旦マスクをすべて非表示にする
                InitBlankImage();

                // Clearing every mask first means that a switch back to acquired, or a change of
                // type, leaves no stale mask.
                if (grayOut)
                {
                    // 未取得
                    switch (_viewModel.Value.TypeId)
                    {
                        // Only one mask is shown per type: for example, a grayed-out Attack item
                        // shows only the attack mask, and a type with no case, such as None, shows
                        // none.
                        case EquipType.Hp:
                            _libraryBlankImageHp.SetActive(true);
                            break;
                        case EquipType.Attack:
                            _libraryBlankImageAttack.SetActive(true);
                            break;
                        case EquipType.Defense:
                            _libraryBlankImageDefense.SetActive(true);
                            break;
                        case EquipType.Speed:
                            _libraryBlankImageAgility.SetActive(true);
                            break;
                    }
                }
            }
            else
            {
                // Outside the library, GrayOuter applies or removes the gray effect for both true
                // and false.
                _grayOuter.SetGrayOutMode(grayOut);
            }
        }

        /// <summary>
        /// 図鑑用のグレーアウト初期化
        /// </summary>
        private void InitBlankImage()
        {
            _libraryBlankImageHp.SetActive(false);
            _libraryBlankImageAttack.SetActive(false);
            _libraryBlankImageDefense.SetActive(false);
            _libraryBlankImageAgility.SetActive(false);
        }

        /// <summary>
        /// Subscribes once for the object's lifetime; Bind's null reset is filtered out, so
        /// Initialize only receives real models.
        /// </summary>
        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(x => Initialize(x))
                .AddTo(this);
        }

        private void OnDestroy()
        {
            // Disposes any loads and streams still running for the last model when the object is
            // destroyed.
            Unbind();
        }
        #endregion
    }
}

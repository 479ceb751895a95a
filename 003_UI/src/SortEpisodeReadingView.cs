/*
 * Lets the player choose how episodes are sorted in a popup and reports the choice back. Bind
 * wires the four toggles so that whichever one turns on records its EpisodeSortType in
 * _selectedSortType, then turns on the toggle matching the view model's current type. The change
 * button passes the recorded type to the view model and closes every popup. The close button,
 * wired in Start, closes them without reporting. Open and Close only play the popup animations,
 * and Close also deactivates the object afterwards.
 */
using UI.Scripts.Interfaces.Episode;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using System.Collections;
using UI.Scripts.Utils;
using Picker;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;


public class SortEpisodeReadingView : Popup
{
    /// <summary>
    /// ポップアップ挙動アニメーション定義
    /// </summary>
    [SerializeField]
    private Animator _popupAnimation;

    /// <summary>
    /// デフォルト選択トグル
    /// </summary>
    [SerializeField]
    private Toggle _defaultToggle;

    /// <summary>
    /// キャラ名順選択トグル
    /// </summary>
    [SerializeField]
    private Toggle _characterNameToggle;

    /// <summary>
    /// マナ順選択トグル
    /// </summary>
    [SerializeField]
    private Toggle _manaToggle;

    /// <summary>
    /// 未読順選択トグル
    /// </summary>
    [SerializeField]
    private Toggle _unreadToggle;

    /// <summary>
    /// 選択したタイプ
    /// </summary>
    private EpisodeSortType _selectedSortType;

    /// <summary>
    /// 変更ボタン
    /// </summary>
    [SerializeField]
    private Button _changeButton;

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    [SerializeField]
    private Button _closeButton;

    /// <summary>
    /// ポップアップ　オープン
    /// </summary>
    private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

    /// <summary>
    /// ポップアップ　閉じる
    /// </summary>
    private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

    /// <summary>
    /// モデルの適用
    /// </summary>
    /// <param name="viewModel"></param>
    public void Bind(ISortEpisodeReadingViewModel viewModel)
    {
        // Only on-transitions pass the filter, so a toggle that switches off never overwrites the
        // choice that another toggle has just made.
        _defaultToggle.OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                _selectedSortType = EpisodeSortType.Default;
            })
            .AddTo(this);
        
        _characterNameToggle.OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                _selectedSortType = EpisodeSortType.CharacterName;
            })
            .AddTo(this);
        
        _manaToggle.OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                _selectedSortType = EpisodeSortType.Mana;
            })
            .AddTo(this);
        
        _unreadToggle.OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                _selectedSortType = EpisodeSortType.Unread;
            })
            .AddTo(this);
        
        // Clicking change reports the sort type held at that moment, so the view model only ever
        // sees the last toggle that turned on.
        OnClickSortButton()
            .Subscribe(_ =>
            {
                viewModel.OnClickSortButton(_selectedSortType);
                PopupController.Instance.CloseAllStartAsCoroutine();
            }).AddTo(this);

        // This runs after the toggle subscriptions exist, so turning the matching toggle on here
        // records the initial type into _selectedSortType. For example, with Mana current,
        // _manaToggle goes on and _selectedSortType becomes Mana.
        switch (viewModel.SelectedEpisodeSortType)
        {
            case EpisodeSortType.Default:
                _defaultToggle.isOn = true;
                break;
            case EpisodeSortType.CharacterName:
                _characterNameToggle.isOn = true;
                break;
            case EpisodeSortType.Mana:
                _manaToggle.isOn = true;
                break;
            case EpisodeSortType.Unread:
                _unreadToggle.isOn = true;
                break;
            // A type not listed above falls back to the default toggle.
            default:
                _defaultToggle.isOn = true;
                break;
        }
        
    }

    /// <summary>
    /// ポップアップ　開始
    /// </summary>
    /// <returns></returns>
    public override IEnumerator Open()
    {
        yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
    }

    /// <summary>
    /// ポップアップ　終了
    /// </summary>
    /// <returns></returns>
    public override IEnumerator Close()
    {
        yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
        // The object is deactivated only after the close animation has finished playing.
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// ポップアップ 閉じるボタン用ストリーム
    /// </summary>
    /// <returns></returns>
    private IObservable<Unit> OnClickCloseButton()
    {
        return _closeButton.OnClickAsObservable(30);
    }

    /// <summary>
    /// ポップアップ 変更ボタン用ストリーム
    /// </summary>
    /// <returns></returns>
    private IObservable<Unit> OnClickSortButton()
    {
        return _changeButton.OnClickAsObservable(30);
    }

    /// <summary>
    /// Unlike the change button, closing here sends nothing to the view model before closing every
    /// popup.
    /// </summary>
    private void Start()
    {
        OnClickCloseButton()
            .Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
            })
            .AddTo(this);
            
    }
}

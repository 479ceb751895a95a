/*
 * Popup that lets the player pick a friend sort order. Bind stores the view model and turns on the
 * toggle matching the current FriendSortType. When the change button is clicked, the order is read
 * back from the label of the active toggle and passed to the view model. Close plays its animation
 * and then hides the object, and the close button hands control to PopupController.
 */
using System.Collections;
using System.Linq;
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class SortFilterFriendView : Popup
{
    [SerializeField] private Animator _popupAnimation;
    [SerializeField] private Button _closeButton;
    [SerializeField] private Button _changeButton;
    [SerializeField] private ToggleGroup _filterToggleGroup;
    [SerializeField] private Toggle _DefaultToggle;
    [SerializeField] private Toggle _LastLoginToggle;
    [SerializeField] private Toggle _PlayerLankToggle;

    private ISortFilterFriendViewModel _sortFilterFriendViewModel;

    public void Bind(ISortFilterFriendViewModel sortFilterFriendViewModel, FriendSortType type)
    {
        _sortFilterFriendViewModel = sortFilterFriendViewModel;
        // A type other than these three leaves every toggle as it was.
        switch (type)
        {
            case FriendSortType.FriendRegister:
                _DefaultToggle.isOn = true;
                break;
            case FriendSortType.LastLogin:
                _LastLoginToggle.isOn = true;
                break;
            case FriendSortType.PlayerRank:
                _PlayerLankToggle.isOn = true;
                break;
        }
    }

    public override IEnumerator Open()
    {
        yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
    }

    /// <summary>
    /// The object is deactivated only after the close animation has finished playing.
    /// </summary>
    public override IEnumerator Close()
    {
        yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
        gameObject.SetActive(false);
    }

    private IObservable<Unit> OnClickCloseButton() => _closeButton.OnClickAsObservable();
    public IObservable<Unit> OnClickChangeButton() => _changeButton.OnClickAsObservable();

    /// <summary>
    /// Maps by the visible Text label of the first active toggle, not by which Toggle field it is.
    /// Any label other than the two matched here falls to FriendRegister through the default
    /// branch. At least one toggle must be on, because First throws on an empty sequence.
    /// </summary>
    private FriendSortType GetSortType()
    {
        var label = _filterToggleGroup.ActiveToggles().First().GetComponentsInChildren<Text>().First().text;
        switch (label)
        {
            case "プレイヤーランク":
                return FriendSortType.PlayerRank;
            case "最終ログイン":
                return FriendSortType.LastLogin;
            default:
                return FriendSortType.FriendRegister;
        }
    }
    
    /// <summary>
    /// Both subscriptions live as long as this component through AddTo. Bind must have run before
    /// the change button is clicked, since that handler uses the stored view model.
    /// </summary>
    private void Start()
    {
        OnClickCloseButton()
            .Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(this);
        
        OnClickChangeButton()
            .Subscribe(_ =>
            {
                _sortFilterFriendViewModel.OnClickChangeButton(GetSortType());
            })
            .AddTo(this);
    }
}

/*
 * A popup that plays its open and close animations and runs Close when the close button is
 * clicked.
 */
using System.Collections;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class RewardListGuildQuestView : Popup
{
    [SerializeField] private Animator _popupAnimation;

    [SerializeField] private Button _closeButton;

    public override IEnumerator Open()
    {
        yield return _popupAnimation.PlayAsync("PopupAnimation_Open");
    }

    public override IEnumerator Close()
    {
        yield return _popupAnimation.PlayAsync("PopupAnimation_Close");
        // Runs only after the close animation has been yielded on, so the popup stays visible
        // until that animation ends.
        gameObject.SetActive(false);
    }

    private IObservable<Unit> OnClickCloseButton()
    {
        return _closeButton.OnClickAsObservable(30);
    }

    private void Start()
    {
        OnClickCloseButton().Subscribe(_ => { StartCoroutine(Close()); }).AddTo(this);
    }
}

/*
 * Turns clicks on the sibling TermsOfService component into popup behaviour: agreeing is exposed
 * through OnAccept with a sound played on each click, while disagreeing or closing plays a
 * different sound and runs the popup controller's close coroutine. OnAccept stays null until Start
 * has run, so callers must subscribe only after that.
 */
using System;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;

public class TermsOfServiceViewModel : MonoBehaviour
{
    public IObservable<Unit> OnAccept;

    private TermsOfService _popup;

    // Use this for initialization
    void Start()
    {
        _popup = gameObject.GetComponent<TermsOfService>();
        // The sound is played inside the chain, so it runs once per agree click for each
        // subscription to OnAccept.
        OnAccept = _popup.OnClickAgreeAsObservable()
                         .Do(_ =>
                         {
                             SingletonMonoBehaviour<SoundPlayer>.Instance
                                                                .PlayCommonSound(CommonSoundType.CommonSE3);
                         })
                         .AsUnitObservable();

        _popup.OnClickDisagreeAsObservable()
              .Subscribe(CloseSelf)
              .AddTo(this);
        _popup.OnClickCloseAsObservable()
              .Subscribe(CloseSelf)
              .AddTo(this);
    }

    private void CloseSelf(Unit unit)
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance
                                           .PlayCommonSound(CommonSoundType.SpecialSE1);

        // FromCoroutine does nothing until subscribed, so Subscribe is what starts Close, and
        // AddTo ties that run to this component's lifetime.
        Observable.FromCoroutine(PopupController.Instance.Close, false)
                  .Subscribe()
                  .AddTo(this);
    }
}

/*
 * Registers this popup controller as the shared instance on Awake, and begins loading on the
 * transition before each popup opens.
 */
using UnityEngine;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;

public class TutorialPopupController : PopupController
{
    private void Awake()
    {
        _instance = this;
        Initialize();
    }

    protected override void OpenPreprocessing(PopupTransition transition)
    {
        transition.BeginLoading();
    }
}

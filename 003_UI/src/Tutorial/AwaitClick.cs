/*
 * A tutorial step that ends when the player activates a named scene object: a Button click, a
 * Toggle value change, or a pointer click on a full-screen click target whose screen position
 * raycasts onto the object's collider. The object is found by name and narrowed by a child path
 * when one is set. If no object is found, Run emits and completes at once. Run may attach a click
 * trigger component, and Finish destroys whichever trigger Run stored, so Finish must follow Run.
 */
using System;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    [Serializable]
    public class AwaitClick : TutorialAction
    {
        public string GameObjectName;
        public string Path;

        private string TOUCH_SHIELD_NAME = "TouchShieldCanvas";
        private ObservablePointerClickTrigger _globalClickStream;

        public AwaitClick()
        {
            Type = TutorialActionType.AwaitClick;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            var gameObject = CreateGameObjectStream();

            var isButtonClicked = gameObject
                .Select(gameObj => gameObj.GetComponent<Button>())
                .Where(b => b != null)
                .SelectMany(button => button.OnClickAsObservable())
                .AsUnitObservable();

            var isToggled = gameObject
                .Select(gameObj => gameObj.GetComponent<Toggle>())
                .Where(t => t != null)
                .SelectMany(toggle => toggle.OnValueChangedAsObservable())
                .AsUnitObservable();

            var isClicked = gameObject
                .Where(gameObj => gameObj.GetComponent<Collider>() != null)
                .SelectMany(gameObj => CreateGlobalClickStream().Select(_ => gameObj))
                .Select(DetermineGameObjectClicked)
                .Where(clicked => clicked)
                .AsUnitObservable();

            // Whichever of the three sources fires first ends the step; FirstOrDefault also emits
            // a default Unit when all three complete empty, as when the object is not found.
            return Observable.Merge(isButtonClicked, isToggled, isClicked).FirstOrDefault();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            if (_globalClickStream != null)
                UnityEngine.Object.Destroy(_globalClickStream);

            return Observable.ReturnUnit();
        }

        private IObservable<GameObject> CreateGameObjectStream()
        {
            var gameObject = Observable.Return(GameObjectName)
                .Where(name => name != null)
                .Select(GameObject.Find)
                .Where(gameObj => gameObj != null);

            return string.IsNullOrEmpty(Path)
                ? gameObject
                : gameObject
                    .Select(gameObj => gameObj.transform.Find(Path))
                    .Where(transform => transform != null)
                    .Select(transform => transform.gameObject);
        }

        private bool DetermineGameObjectClicked(GameObject gameObj)
        {
            var worldRay = TutorialBattleController.Instance.GameCamera.ScreenPointToRay(Input.mousePosition);
            // A hit from the game camera decides the result on its own; the UI camera is tried
            // only when that ray hits nothing.
            if (Physics.Raycast(worldRay, out var hitInfo, float.PositiveInfinity))
                return hitInfo.collider.gameObject == gameObj;

            var uiRay = TutorialBattleController.Instance.UICamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(uiRay, out hitInfo, float.PositiveInfinity))
                return hitInfo.collider.gameObject == gameObj;

            return false;
        }

        private IObservable<Unit> CreateGlobalClickStream()
        {
            var globalClickTarget = FindGlobalClickTarget();
            // Without a click target this emits one Unit at once, so the raycast test runs a
            // single time against the current mouse position instead of waiting for a click.
            if (globalClickTarget == null)
                return Observable.ReturnUnit();

            _globalClickStream = globalClickTarget.GetComponent<ObservablePointerClickTrigger>();

            // An existing trigger is reused; either way the field keeps it for Finish to destroy.
            if (_globalClickStream == null)
                _globalClickStream = globalClickTarget.AddComponent<ObservablePointerClickTrigger>();

            return _globalClickStream.OnPointerClickAsObservable().AsUnitObservable();
        }

        private GameObject FindGlobalClickTarget()
        {
            var globalClickTarget = GameObject.Find(TOUCH_SHIELD_NAME);

            // Falls back to the grey filter object when no touch shield is present.
            if (globalClickTarget == null)
                globalClickTarget = GameObject.Find("CustomGreyFilter");

            return globalClickTarget;
        }
    }
}

/*
 * Loads, plays and tears down a two-part SpriteStudio focus animation through a lazily created
 * singleton. Creating the instance starts loading both parts under the enemy party's transform,
 * and the subject relays the combined load result. Each loaded part is hooked to the scene's
 * FocusManagerDraw and hidden. Play, SetActive, SetParent and Destroy do nothing, or in Play's
 * case emit at once, while either part is missing. Destroy clears the static instance, so the next
 * Instance access builds and loads a fresh one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Controller;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Effect {
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class FocusAnimation {
        /// <summary>
        /// A plain Subject keeps no history, so only observers subscribed before both loads end
        /// receive the signal.
        /// </summary>
        private readonly Subject<Unit> _onLoadedResources = new Subject<Unit>();

        private Script_SpriteStudio_Root _forcusAnimationOne;
        private Script_SpriteStudio_Root _forcusAnimationTwo;
        private Script_SpriteStudio_ManagerDraw _managerDraw;

        private static FocusAnimation _focusAnimation;

        private FocusAnimation() {
            Load(BattleController.Instance.EnemyPartyController.transform)
                .Subscribe(_ => { _onLoadedResources.OnNext(Unit.Default); });
        }

        /// <summary>
        /// First access creates the instance and starts loading; later accesses return that same
        /// object until Destroy resets the field.
        /// </summary>
        public static FocusAnimation Instance => _focusAnimation ?? (_focusAnimation = new FocusAnimation());
        public static bool IsInstanciated => _focusAnimation != null;

        /// <summary>
        /// OnLoadedResources fires once both loads finish; if one fails, an error is logged and it
        /// still fires, leaving the animations not loaded.
        /// </summary>
        public IObservable<Unit> OnLoadedResources => _onLoadedResources.AsUnitObservable();

        /// <summary>
        /// Found by GameObject name on first use and cached; if the cached object is later
        /// destroyed, Unity's overloaded null check treats it as null and the lookup runs again.
        /// </summary>
        private Script_SpriteStudio_ManagerDraw ManagerDraw {
            get {
                if (_managerDraw == null) {
                    _managerDraw = GameObject.Find("FocusManagerDraw").GetComponent<Script_SpriteStudio_ManagerDraw>();
                }

                return _managerDraw;
            }
        }

        /// <summary>
        /// Each part's loader is wrapped in Observable.Create so both produce exactly one value
        /// before completing, which WhenAll needs in order to emit; First keeps only the loader's
        /// first asset.
        /// </summary>
        private IObservable<Unit> Load(Transform parent) {
            IObservable<Unit> one = Observable.Create<Unit>(observer => {
                BattleResourceLoader.LoadForcusAnimation(1).First().Subscribe(asset => {
                    _forcusAnimationOne = MonoBehaviour
                                              .Instantiate(asset, parent, false)
                                              .GetComponent<Script_SpriteStudio_Root>();
                    // Hidden right after creation so nothing shows until Play or SetActive turns
                    // it on.
                    if (_forcusAnimationOne != null && ManagerDraw != null) {
                        _forcusAnimationOne.InstanceManagerDraw = ManagerDraw;
                        _forcusAnimationOne.gameObject.SetActive(false);
                    }

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                }, ex => {
                    Debug.LogError("Load Error Forcus Animation");
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
                return Disposable.Empty;
            });

            IObservable<Unit> two = Observable.Create<Unit>(observer => {
                BattleResourceLoader.LoadForcusAnimation(2).First().Subscribe(asset => {
                    _forcusAnimationTwo = MonoBehaviour.Instantiate(asset, parent, false)
                                                       .GetComponent<Script_SpriteStudio_Root>();
                    if (_forcusAnimationTwo != null && ManagerDraw != null) {
                        _forcusAnimationTwo.InstanceManagerDraw = ManagerDraw;
                        _forcusAnimationTwo.gameObject.SetActive(false);
                    }

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                }, ex => {
                    Debug.LogError("Load Error Forcus Animation");
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
                return Disposable.Empty;
            });
            return Observable.WhenAll(one, two);
        }

        /// <summary>
        /// Runs in sequence: part one plays to its end and hides, then part two starts and the
        /// stream completes at once, without waiting for part two to finish.
        /// </summary>
        public IObservable<Unit> Play() {
            if (IsNotLoaded()) {
                return Observable.ReturnUnit();
            }

            return new List<IObservable<Unit>> {
                       Observable.FromCoroutine(PlayFocusOnAnimation),
                       Observable.Create<Unit>(observer => {
                           _forcusAnimationTwo.AnimationPlay();
                           observer.OnNext(Unit.Default);
                           observer.OnCompleted();
                           return Disposable.Create(() => { });
                       })
                   }.Concat();
        }

        private IEnumerator PlayFocusOnAnimation() {
            _forcusAnimationOne.gameObject.SetActive(true);
            _forcusAnimationOne.AnimationPlay(-1, 1, -1, 0.00f);
            // One frame passes before polling, so the play check first runs on the frame after the
            // play call.
            yield return null;
            yield return new WaitWhile(() => _forcusAnimationOne.AnimationCheckPlay());
            _forcusAnimationOne.gameObject.SetActive(false);
        }

        public void SetActive(bool isActive) {
            if (IsNotLoaded()) {
                return;
            }

            _forcusAnimationOne.gameObject.SetActive(isActive);
            _forcusAnimationTwo.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// When either part is missing, nothing is destroyed and the singleton stays, so Instance
        /// keeps returning this object.
        /// </summary>
        public void Destroy() {
            if (IsNotLoaded()) {
                return;
            }

            GameObject.Destroy(_forcusAnimationOne);
            GameObject.Destroy(_forcusAnimationTwo);
            _forcusAnimationOne = null;
            _forcusAnimationTwo = null;
            _focusAnimation = null;
        }

        public bool IsNotLoaded() {
            return _forcusAnimationOne == null || _forcusAnimationTwo == null;
        }

        /// <summary>
        /// After reparenting, both parts are reset to unit local scale and to the parent's origin.
        /// </summary>
        public void SetParent(Transform parent) {
            if (IsNotLoaded()) {
                return;
            }

            _forcusAnimationOne.transform.SetParent(parent);
            _forcusAnimationTwo.transform.SetParent(parent);
            _forcusAnimationOne.transform.localScale = Vector3.one;
            _forcusAnimationOne.transform.localPosition = Vector3.zero;
            _forcusAnimationTwo.transform.localScale = Vector3.one;
            _forcusAnimationTwo.transform.localPosition = Vector3.zero;
        }
    }
}

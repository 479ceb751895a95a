/*
 * Drives battle screen effects: pooled background image animations and three camera post-effects.
 * Background drawers are rented from a pool built on one scene node, one per image name. Each
 * drawer is kept with a SerialDisposable, so replaying an image cancels its previous fade, and
 * ResetBackgroundAnimation returns them all to the pool. Camera effect components are found by
 * scene object name on first use. Their playback subscriptions share one CompositeDisposable that
 * only Dispose releases, after the backgrounds are reset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.Domain.BackGround;
using BattleStage.Scripts.Components.Camera.Effect;
using BattleStage.Scripts.Components.Camera.ZoomAnimation;
using BattleStage.Scripts.Components.Camera.QuakeAnimation;

namespace BattleStage.Scripts.Controller
{
    public class BattleAvatarScreenEffectController : IDisposable
    {
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        private ColorFilterCameraEffect _colorFilterCameraEffect;
        private ChromaCameraEffect _chromaCameraEffect;
        private InvertCameraEffect _invertCameraEfect;
        private BackGroundDrawer _backGroundDrawer;
        private ComponentPool<BackGroundDrawer> _factory;

        private const string DRAWER_PARENT_NODE_NAME = "BackGroundAnimationCanvas";
        private const string DRAWER_NODE_NAME = "BackGroundAnimationImageNode";
        /// <summary>
        /// Repeats the constructor's scene lookup when construction found no node. Returning null
        /// there caches nothing, so the lookup is retried on the next access and callers must
        /// handle a null pool.
        /// </summary>
        private ComponentPool<BackGroundDrawer> _backgroundDrawerFactory
        {
            get
            {
                if (_factory != null) return _factory;

                if (_backGroundDrawer == null)
                {
                    var parentObject = GameObject.Find(DRAWER_PARENT_NODE_NAME);
                    var animationNode = parentObject.transform.Find(DRAWER_NODE_NAME);
                    if (animationNode == null) return null;
                    _backGroundDrawer = animationNode.gameObject.GetComponent<BackGroundDrawer>();
                }

                _factory = new ComponentPool<BackGroundDrawer>(_backGroundDrawer);
                return _factory;
            }
        }
        /// <summary>
        /// Keyed by image name. Each entry holds the drawer rented for that image and the
        /// SerialDisposable carrying its current animation, until ResetBackgroundAnimation returns
        /// the drawer.
        /// </summary>
        private readonly Dictionary<string, UniRx.Tuple<BackGroundDrawer, SerialDisposable>> _rentBackgroundDrawerList = new Dictionary<string, UniRx.Tuple<BackGroundDrawer, SerialDisposable>>();

        public BattleAvatarScreenEffectController()
        {
            var parentObject = GameObject.Find(DRAWER_PARENT_NODE_NAME);
            var animationNode = parentObject.transform.Find(DRAWER_NODE_NAME);

            // Without the node both fields stay null, and the pool property retries the lookup
            // later.
            if (animationNode == null) return;

            _backGroundDrawer = animationNode.gameObject.GetComponent<BackGroundDrawer>();
            _factory = new ComponentPool<BackGroundDrawer>(_backGroundDrawer);
        }

        /// <summary>
        /// Found by scene object name on first use and cached; the Find runs again while the cached
        /// component is still null.
        /// </summary>
        public ColorFilterCameraEffect ColorFilterCameraEffect
        {
            get
            {
                if (_colorFilterCameraEffect == null)
                {
                    var filterObject = GameObject.Find("effect_retract_camera");
                    _colorFilterCameraEffect = filterObject.GetComponent<ColorFilterCameraEffect>();
                }
                return _colorFilterCameraEffect;
            }
        }

        public ChromaCameraEffect ChromaCameraEffect
        {
            get
            {
                if (_chromaCameraEffect == null)
                {
                    var filterObject = GameObject.Find("stage_cam");
                    _chromaCameraEffect = filterObject.GetComponent<ChromaCameraEffect>();
                }
                return _chromaCameraEffect;
            }
        }

        public InvertCameraEffect InvertCameraEffect
        {
            get
            {
                if (_invertCameraEfect == null)
                {
                    var filterObject = GameObject.Find("stage_cam");
                    _invertCameraEfect = filterObject.GetComponent<InvertCameraEffect>();
                }
                return _invertCameraEfect;
            }
        }

        public void PlayBackGroundAnimation(string imageName, int frameCount, float opacity)
        {
            var drawer = GetBackgroundDrawer(imageName);

            // Both items are null when no pool could be built, and then nothing plays.
            if (drawer.Item1 == null || drawer.Item2 == null) return;

            // Assigning a new subscription to the SerialDisposable disposes the previous one, so
            // replaying the same image stops its earlier fade before the new one runs.
            drawer.Item2.Disposable = drawer.Item1.PlayFadeAnimation(imageName, frameCount, opacity).Subscribe();
        }

        public void ResetBackgroundAnimation()
        {
            // Each drawer has its fade reset and its subscription disposed before it goes back to
            // the pool. The dictionary is cleared only after the loop, since removing entries
            // while enumerating would throw.
            foreach (var item in _rentBackgroundDrawerList)
            {
                item.Value.Item1.ResetFadeAnimation();
                item.Value.Item2.Dispose();
                _backgroundDrawerFactory.Return(item.Value.Item1);
            }
            _rentBackgroundDrawerList.Clear();
        }

        public void LoadColorFilterResource(string resourceID)
        {
            // The subscription stays in the shared set until Dispose, so repeated calls add
            // entries.
            ColorFilterCameraEffect.LoadResource(resourceID).Subscribe().AddTo(_compositeDisposable);
        }

        public void PlayColorFilterEffect(int frameCount, float opacity)
        {
            ColorFilterCameraEffect.PlayEffect(frameCount, opacity).Subscribe().AddTo(_compositeDisposable);
        }

        public void PlayChromaEffect(int frameCount, float amount)
        {
            // The component is enabled before playing because ExitCameraEffect turns it off; the
            // colour filter has no such switch here.
            ChromaCameraEffect.enabled = true;
            ChromaCameraEffect.PlayEffect(frameCount, amount).Subscribe().AddTo(_compositeDisposable);
        }

        public void PlayInvertEffet(int frameCount, float blemdValue)
        {
            InvertCameraEffect.enabled = true;
            InvertCameraEffect.PlayEffect(frameCount, blemdValue).Subscribe().AddTo(_compositeDisposable);
        }

        public void ExitCameraEffect()
        {
            // A component is disabled only while its object is active; on an inactive object it is
            // left as is.
            if (ChromaCameraEffect.gameObject.activeSelf)
            {
                ChromaCameraEffect.enabled = false;
            }

            if (InvertCameraEffect.gameObject.activeSelf)
            {
                InvertCameraEffect.enabled = false;
            }
        }

        public void Dispose()
        {
            // Backgrounds go back to the pool before the effect subscriptions are released.
            ResetBackgroundAnimation();
            _compositeDisposable.Dispose();
        }

        private UniRx.Tuple<BackGroundDrawer, SerialDisposable> GetBackgroundDrawer(string resourceName)
        {
            UniRx.Tuple<BackGroundDrawer, SerialDisposable> result;
            // A repeat request for an image reuses its drawer and moves it to the end of its
            // parent's children, which in a Unity UI canvas draws it above its siblings.
            if (_rentBackgroundDrawerList.TryGetValue(resourceName, out result))
            {
                result.Item1.transform.SetAsLastSibling();
                return result;
            }

            // With no pool, the unassigned result is returned, and PlayBackGroundAnimation treats
            // it as nothing to play.
            if (_backgroundDrawerFactory == null) return result;

            var component = _backgroundDrawerFactory.Rent();
            result = UniRx.Tuple.Create(component, new SerialDisposable());

            // Add cannot hit a duplicate key, because the lookup above has already returned for an
            // existing name.
            _rentBackgroundDrawerList.Add(resourceName, result);

            return result;
        }
    }
}

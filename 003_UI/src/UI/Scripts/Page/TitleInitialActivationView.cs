/*
 * Sets up the title page's first screen. Bind can load the logo and background through the
 * SetImages coroutine and then play the page-in animator state once loading finishes. It always
 * wires the page-enter event. SetImages first initializes the asset bundle manager. It then
 * instantiates the logo prefab under its node, shows or hides the two named logo images, and
 * finally loads the background prefab from an asset bundle and instantiates it under the
 * background node.
 */
using System;
using System.Collections;
using AssetBundles;
using Program.Scripts.Components.Communication.TellMeDomain;
using UI.Scripts.Interfaces.Top;
using UI.Scripts.Parts;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page
{
    public class TitleInitialActivationView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _logoPrefab;

        [SerializeField]
        private GameObject _logoPrefabNode;

        [SerializeField]
        private GameObject _backgroundNode;

        [SerializeField]
        private PageEnterView _pageEnterEvent;

        private const string BACKGROUND_ASSET_BUNDLE_NAME = "title/background";
        private const string BACKGROUND_PREFAB_NAME = "TitlePageBackground_Up";
        private const string PAGE_IN_ANIMATION_STATE = "TitleInitialActivation_PageIn";

        public void Bind(ITitleInitialActivationViewModel viewModel)
        {
            // With publishEveryYield false the observable emits once, after SetImages ends, so the
            // animation never starts before both prefabs exist. AddTo ties the subscription to
            // this GameObject's lifetime.
            if (viewModel.PlayStartAnimation)
            {
                // 画像ロード後アニメーション開始
                Observable.FromCoroutine(SetImages, false).Subscribe(_ => this.gameObject.GetComponent<Animator>().Play(PAGE_IN_ANIMATION_STATE)).AddTo(this);
            }

            // The page-enter event is bound whether or not the start animation plays.
            _pageEnterEvent.Bind(viewModel.OnPageEnter);
        }

        private IEnumerator SetImages()
        {
            // The manager must be ready before LoadAssetAsync below is called.
            yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);

            // Prefabをインスタンス化して配置
            GameObject titleLogoImage = Instantiate(_logoPrefab, _logoPrefabNode.transform, false);
            // Passing true includes inactive children, so a logo image disabled in the prefab can
            // still be switched on. Images with any other name are left as they are.
            titleLogoImage.GetComponentsInChildren<Image>(true).Foreach(image => {
                // 誤配置防止用
                var isR18 = IsR18();

                if(image.gameObject.name == "LogoImage")
                {
                    image.gameObject.SetActive(!isR18);
                }

                if(image.gameObject.name == "LogoImage_R18")
                {
                    image.gameObject.SetActive(isR18);
                }
            });
            
             // アセットバンドルからロードしてインスタンス化する
            var operation = AssetBundleManager.LoadAssetAsync<GameObject>(BACKGROUND_ASSET_BUNDLE_NAME, BACKGROUND_PREFAB_NAME);
            // The asset is read only after the load coroutine finishes.
            yield return StartCoroutine(operation);
            var prefab = operation.GetAsset<GameObject>();
            Instantiate(prefab, _backgroundNode.transform, false);
        }

        private bool IsR18()
        {
            return false;
        }
    }
}

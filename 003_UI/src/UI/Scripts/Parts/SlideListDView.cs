/*
 * Fills a scroll view with character thumbnails. When an ItemControllerLimited is assigned, the
 * list goes to it and nothing else here runs. Otherwise a thumbnail pool is created on the first
 * Bind and a coroutine rents and binds one thumbnail per frame. DeleteThumbnail stops any fill
 * still running and returns every thumbnail under the node to the pool, so UpdateList reuses views
 * instead of rebuilding them.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Common.InfiniteScroll.Limited;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 横にスライドできるキャラクター選択のユーザー情報
    /// </summary>
    public class SlideListDView : MonoBehaviour
    {
        /// <summary>
        /// スクロールできない位置固定場合の値
        /// </summary>
        private const float MAX_SCROLL_RECT_NUM = 1f;

        /// <summary>
        /// スキル、キャラクター選択でのポップアップ表示に使用するサムネイル
        /// </summary>
        [SerializeField] private CommonUnitThumbnail _characterThumbnail;

        /// <summary>
        /// キャラ画像を表示する場所
        /// </summary>
        [SerializeField] private GameObject _characterThumbnailNode;

        /// <summary>
        /// スクロール位置を変更するために使用。
        /// </summary>
        [SerializeField, Header("ScrollRect")] 
        private ScrollRect _scrollRect;

        /// <summary>
        /// When assigned, this controller takes over display of the whole list.
        /// </summary>
        [SerializeField, Header("ScrollController")]
        private ItemControllerLimited _itemControllerLimited;

        /// <summary>
        /// 初期化介するコルーチンのキャッシュ
        /// </summary>
        private Coroutine _initializeCoroutine;

        /// <summary>
        /// 画像を使いまわすため
        /// </summary>
        private CommonUnitThumbnailPool _pool;


        /// <summary>
        /// Scroll Viewにサムネイル情報を表示する
        /// </summary>
        /// <param name="characterThumbnailList"></param>
        public void Bind(List<ICommonCharacterThumbnailViewModel> characterThumbnailList)
        {
            // Returning here means the pool and coroutine are never created on this path.
            if (_itemControllerLimited != null)
            {
                _itemControllerLimited.Bind(characterThumbnailList);
                return;
            }

            // The pool is built once and reused by later Binds. The OnDestroy hook disposes it
            // together with this component.
            if (_pool == null)
            {
                _pool = new CommonUnitThumbnailPool(_characterThumbnailNode.transform, _characterThumbnail);

                //画像の解放
                this.OnDestroyAsObservable().Subscribe(_ => { _pool.Dispose(); });
            }

            // The handle is kept so DeleteThumbnail can stop a fill that is still running.
            _initializeCoroutine = StartCoroutine(
                CommonCharacterThumbnailInitialize(characterThumbnailList));
        }

        private IEnumerator CommonCharacterThumbnailInitialize(List<ICommonCharacterThumbnailViewModel> characterThumbnailList)
        {
            foreach (var thumb in characterThumbnailList)
            {
                if (_pool != null)
                {
                    InitializeThumbnailPoolView(thumb);
                }
                else
                {
                    InitializeThumbnailView(thumb);
                }

                // Yielding spreads the work over frames. A list of 30 entries takes 30 frames to
                // appear in full.
                yield return null;
            }

            // Cleared at the end so DeleteThumbnail does not try to stop a coroutine that has
            // finished.
            _initializeCoroutine = null;
        }

        private void InitializeThumbnailPoolView(ICommonCharacterThumbnailViewModel characterThumnail)
        {
            // Rented views come from the pool, so a reused view is rebound here with the new
            // entry's data.
            var view = _pool.Rent();
            
            //アンロック
            characterThumnail.IsLockProperty
                .Subscribe(view.UpdateLockState)
                .AddTo(view);
            
            // The gray-out state is read once at bind time. Later changes to IsGrayOuted are not
            // followed.
            view.Bind(
                characterThumnail, 
                characterThumnail.IsGrayOuted.Value, 
                true);
        }

        public void Bind(ISlideListCharacterViewModel viewModel)
        {
            // Delegates to the list overload, so the same controller, pool or coroutine path
            // applies.
            Bind(viewModel.CharacterList);
        }

        /// <summary>
        /// Scroll Viewにサムネイル情報を表示する
        /// </summary>
        private void InitializeThumbnailView(ICommonCharacterThumbnailViewModel characterThumnail)
        {
            var view = Instantiate(
                _characterThumbnail,
                _characterThumbnailNode.transform,
                false);
            view.Bind(
                characterThumnail, 
                characterThumnail.IsGrayOuted.Value, 
                true);
        }

        public void UpdateList(List<ICommonCharacterThumbnailViewModel> characterThumbnailList)
        {
            // Clearing first makes the new list replace the old thumbnails instead of adding to
            // them.
            DeleteThumbnail();
            Bind(characterThumbnailList);
        }

        public void UpdateList(ISlideListCharacterViewModel viewModel)
        {
            // Same order as the list overload: clear, then bind.
            DeleteThumbnail();
            Bind(viewModel);
        }

        /// <summary>
        /// 撮影画像とオブジェクト等を削除する
        /// </summary>
        private void DeleteThumbnail()
        {
            // Stopped before the return loop so a running fill cannot rent more thumbnails after
            // the clear.
            if (_initializeCoroutine != null)
            {
                StopCoroutine(_initializeCoroutine);
                _initializeCoroutine = null;
            }

            if (_pool != null)
            {
                // Passing true also collects thumbnails whose objects are inactive.
                var thumbnails = _characterThumbnailNode.transform
                    .GetComponentsInChildren<CommonUnitThumbnail>(true);
                foreach (var thumbnail in thumbnails)
                {
                    _pool.Return(thumbnail);
                }
            }
            else
            {
                // With no pool yet, children are destroyed outright.
                _characterThumbnailNode.transform.DestroyChildren();
            }
        }

        /// <summary>
        /// スクロール位置を最上部に表示する
        /// </summary>
        public void ChangeScrollMoveTop()
        {
            if (_scrollRect == null)
            {
                return;
            }

            // One is the top of the content.
            _scrollRect.verticalNormalizedPosition = MAX_SCROLL_RECT_NUM;
        }

        public void UpdateCharacterList(List<ICommonCharacterThumbnailViewModel> characterThumbnailList)
        {
            // Only acts when the controller is assigned; otherwise the call does nothing.
            if (_itemControllerLimited != null)
            {
                _itemControllerLimited.Solve();
                // The controller's object is activated before it receives the list.
                _itemControllerLimited.gameObject.SetActive(true);

                _itemControllerLimited.Bind(characterThumbnailList);
            }
        }
    }
}

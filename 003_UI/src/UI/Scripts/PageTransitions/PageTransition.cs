using System.Collections;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// One page of the game: loads its data (LoadAsync), builds its page from the prefab
    /// (InstantiatePage) and binds the loaded data to it (BindLoadedModels). The page router runs
    /// these steps in that order.
    /// </summary>
    public abstract class PageTransition : MonoBehaviour
    {
        [SerializeField]
        protected GameObject _pagePrefab;

        protected GameObject _pageInstance;

        /// <summary>
        /// Set by subclasses while their LoadAsync waits on data.
        /// </summary>
        protected readonly ReactiveProperty<bool> _loading = new ReactiveProperty<bool>(false);

        public GameObject PageInstance
        {
            get { return _pageInstance; }
        }

        /// <summary>
        /// A forced transition goes ahead even while another page is still loading.
        /// </summary>
        public virtual bool ForceTransition
        {
            get { return false; }
        }

        public abstract IEnumerator LoadAsync();

        public abstract void BindLoadedModels();

        /// <summary>
        /// Builds the page under parent. Without a prefab an empty page object stands in, so the
        /// transition can still be shown.
        /// </summary>
        public virtual void InstantiatePage(Transform parent)
        {
            if (_pagePrefab != null)
            {
                _pageInstance = Instantiate(_pagePrefab, parent);
                _pageInstance.name = _pagePrefab.name;
                return;
            }

            _pageInstance = new GameObject(GetType().Name + "Page");
            _pageInstance.transform.SetParent(parent, false);
        }

        public void DestroyPageInstance()
        {
            if (_pageInstance == null)
            {
                return;
            }

            Destroy(_pageInstance);
            _pageInstance = null;
        }

        /// <summary>
        /// Tears the page down at once rather than at the end of the frame, so a page built
        /// again in the same frame doesn't meet the old one.
        /// </summary>
        public void DestroyPageInstanceImmediate()
        {
            if (_pageInstance == null)
            {
                return;
            }

            DestroyImmediate(_pageInstance);
            _pageInstance = null;
        }

        public bool IsLoading()
        {
            return _loading.Value;
        }

        public void BeginLoading()
        {
            _loading.Value = true;
        }

        public void EndLoading()
        {
            _loading.Value = false;
        }

        /// <summary>
        /// Drops the loading state of a transition that was stopped before its load finished.
        /// </summary>
        public void StopLoading()
        {
            _loading.Value = false;
        }
    }
}

/*
 * Pools thumbnail cards on top of UniRx's ObjectPool and creates new ones from a prefab under a
 * fixed parent.
 */
using UniRx.Toolkit;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class CommonUnitThumbnailPool : ObjectPool<CommonUnitThumbnail>
    {
        private readonly CommonUnitThumbnail _prefab;
        private readonly Transform _parenTransform;

        public CommonUnitThumbnailPool(Transform parenTransform, CommonUnitThumbnail prefab)
        {
            _parenTransform = parenTransform;
            _prefab = prefab;
        }

        /// <summary>
        /// The pool calls this when it has no idle instance; each new card is parented to the
        /// transform given at construction.
        /// </summary>
        protected override CommonUnitThumbnail CreateInstance()
        {
            return UnityEngine.Object.Instantiate(_prefab, _parenTransform);
        }
    }
}

/*
 * A thumbnail for one ether entry. A click plays a common sound and emits the entry on
 * OnSelectEtherAsObservable, which the list view model merges to open the exchange screen. A long
 * press does nothing.
 */
using Program.Scripts.Domains.Shop;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using SoundType = UI.Scripts.Settings.Sound.CommonSoundType;


namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopEtherThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        private readonly ShopEtherData _ether;
        /// <summary>
        /// Emits the wrapped ShopEtherData on each click, and the constructor creates a new subject
        /// for every thumbnail.
        /// </summary>
        private readonly Subject<ShopEtherData> _etherSubject;

        public ShopEtherThumbnailViewModel(ShopEtherData ether, bool isTouchable)
        {
            IsTouchable = isTouchable;
            _ether = ether;
            ResourceID = ether.ResourceID;
            _etherSubject = new Subject<ShopEtherData>();
        }

        public IObservable<ShopEtherData> OnSelectEtherAsObservable { get { return _etherSubject; } }
        public string ResourceID { get; }
        public bool IsTouchable { get; }

        public void OnClick()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundType.CommonSE1);
            // The sound plays before the entry is emitted, so it is heard even if a subscriber
            // goes on to open another page.
            _etherSubject.OnNext(_ether);
        }

        /// <summary>
        /// A long press is deliberately empty for ether thumbnails.
        /// </summary>
        public void OnLongPress() {}
    }
}

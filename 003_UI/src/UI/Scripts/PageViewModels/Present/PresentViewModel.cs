/*
 * Wraps one present that is still waiting to be received so the page can show it and report when
 * it is received. The constructor picks a thumbnail view model from the content type. The
 * read-only properties read the present's limits and content on every access. Receive pushes the
 * wrapped present out through a subject that callers reach via OnClickReceiveAsObservable; nothing
 * is claimed here, so an owner must subscribe and act on it.
 */
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.PresentContent;
using System;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.PageViewModels.Present
{
    public class PresentViewModel :
        IPresentViewModel,
        IPresentExpirationViewModel
    {
        private IPresent _present;
        /// <summary>
        /// Created once in the constructor and never completed. A Subject keeps no values, so a
        /// Receive call made before anyone subscribes is lost.
        /// </summary>
        private Subject<IPresent> _onClickReceiveSubject;

        public IObservable<IPresent> OnClickReceiveAsObservable()
        {
            return _onClickReceiveSubject;
        }


        public PresentViewModel(IPresent present)
        {
            _present = present;
            _onClickReceiveSubject = new Subject<IPresent>();

            var presentContent = present.PresentContent;
            // Only one of the three thumbnail properties is set, chosen by content type, and the
            // other two stay null. A type not listed here leaves all three null, so the view must
            // check which one is present.
            switch (presentContent.Type)
            {
                case PresentType.Item:
                case PresentType.SummonTicket:
                case PresentType.SelectedTicket:
                    CommonItemThumbnailViewModel = new ItemThumbnailViewModel(presentContent.ResourceID);
                    break;
                case PresentType.Equipment:
                    CommonEquipmentThumbnailViewModel = new CommonPresentEquipmentThumbnailViewModel(presentContent.ID, presentContent.Grade, false, presentContent.ResourceID, presentContent.EquipType);
                    break;
                case PresentType.Character:
                    CommonCharacterThumbnailViewModel = new CommonPresentCharacterThumbnailViewModel(present.ResourceID,presentContent.Grade,false, presentContent.CharaType);
                    break;
            }
        }

        /// <summary>
        /// Nullable, unlike the receive deadline below, so the view has to handle a present that
        /// has no use limit.
        /// </summary>
        public DateTime? ExpirationDate => _present.Limit.UseLimitDateTime;
        public DateTime ReceivableDateTime => _present.Limit.ReceiveLimitDateTime;
        public string AcquisitionHistory => _present.PresentContent.Message;
        public int ID => _present.ID.Value;
        public string ResourceID => _present.ResourceID;
        public int Grade => _present.Grade;
        public string Name => _present.PresentContent.Name;
        public int Amount => _present.PresentContent.Amount;

        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; private set; }
        public ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; private set; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; private set; }


        PresentType IPresentViewModel.Type
            => _present.PresentContent.Type;

        /// <summary>
        /// Always Receive, which marks this entry as still claimable; history entries report
        /// Received instead.
        /// </summary>
        public ReceiveType Type
            => ReceiveType.Receive;

        /// <summary>
        /// Sends the present to subscribers synchronously, on the caller's thread, before this
        /// method returns.
        /// </summary>
        public void Receive()
        {
            _onClickReceiveSubject.OnNext(_present);
        }

    }
}

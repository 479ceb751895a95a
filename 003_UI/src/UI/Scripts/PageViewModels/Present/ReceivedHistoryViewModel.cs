/*
 * Adapts one received-history record to the same present view model interfaces used for pending
 * presents, so received and pending entries can share one list view. The constructor chooses a
 * thumbnail from the received present's type, and the properties read the record on every access.
 * Unlike pending presents, it reports the time the present was received and offers no receive
 * action.
 */
using System;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.Present.ReceivedHistory;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Present
{
    public class ReceivedHistoryViewModel :
        IPresentViewModel,
        IPresentExpirationViewModel
    {
        public ReceivedHistory ReceivedHistory { get; }

        public ReceivedHistoryViewModel(ReceivedHistory receivedHistory)
        {
            ReceivedHistory = receivedHistory;
            
            var presentContent = receivedHistory.ReceivedPresent;
            // Same type mapping as for pending presents: only the matching thumbnail property is
            // set, and the others remain null. A type outside these cases leaves all three null.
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
                    CommonCharacterThumbnailViewModel = new CommonPresentCharacterThumbnailViewModel(presentContent.ResourceID, presentContent.Grade, false, presentContent.CharaType);
                    break;
            }
        }

        /// <summary>
        /// Shows the time the present was received, not a receive deadline, under the same property
        /// the pending view uses for its deadline.
        /// </summary>
        public DateTime ReceivableDateTime => ReceivedHistory.ReceivedDateTime;
        public string AcquisitionHistory => ReceivedHistory.ReceivedPresent.Message;
        public int ID => ReceivedHistory.ReceivedPresent.ID;
        public string ResourceID => ReceivedHistory.ReceivedPresent.ResourceID;
        public int Grade => ReceivedHistory.ReceivedPresent.Grade;
        public string Name => ReceivedHistory.ReceivedPresent.Name;
        public int Amount => ReceivedHistory.ReceivedPresent.Amount;
        /// <summary>
        /// These are get-only properties, assigned only in the constructor, so the chosen thumbnail
        /// cannot change afterwards.
        /// </summary>
        public ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        public ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }

        PresentType IPresentViewModel.Type
            => ReceivedHistory.ReceivedPresent.Type;

        /// <summary>
        /// Always Received, which lets a shared view tell history rows apart from claimable
        /// presents.
        /// </summary>
        public ReceiveType Type
            => ReceiveType.Received;
        
        /// <summary>
        /// Has no effect. There is no observable to report a click, so calling it from a shared
        /// view is harmless.
        /// </summary>
        public void Receive()
        {
        }
        
    }
}

/*
 * Present box entries. IPresentExpirationViewModel carries the receivable time, history text, a
 * ReceiveType and a Receive action. IPresentViewModel adds an ID, resource, grade, name, amount,
 * three kind-specific thumbnails and the present type.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;

namespace UI.Scripts.Interfaces.Present
{
    public interface IPresentExpirationViewModel
    {
        DateTime ReceivableDateTime { get; }
        string AcquisitionHistory { get; }
        ReceiveType Type { get; }
        void Receive();
    }
    
    public interface IPresentViewModel : IPresentExpirationViewModel
    {
        int ID { get; }
        string ResourceID { get; }
        int Grade { get; }
        string Name { get; }
        int Amount { get; }
        ICommonCharacterThumbnailViewModel CommonCharacterThumbnailViewModel { get; }
        ICommonEquipmentThumbnailViewModel CommonEquipmentThumbnailViewModel { get; }
        ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        /// <summary>
        /// This Type hides the inherited ReceiveType Type. Through an IPresentViewModel reference,
        /// Type is the PresentType; the ReceiveType is reachable only by casting to
        /// IPresentExpirationViewModel.
        /// </summary>
        Program.Scripts.Domains.Present.PresentContent.PresentType Type { get; }
    }
}

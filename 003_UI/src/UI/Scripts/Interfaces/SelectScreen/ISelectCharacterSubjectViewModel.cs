/*
 * A character thumbnail that also carries an AcquitionNumber for the select screen.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.SelectScreen
{
    public interface ISelectCharacterSubjectViewModel : ICommonCharacterThumbnailViewModel
    {
        public int AcquitionNumber { get; }
    }
}

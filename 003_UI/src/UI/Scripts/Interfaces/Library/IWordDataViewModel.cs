/*
 * Detail data for one word: name, description text, a description image ID and its voice play
 * buttons.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Library
{
    public interface IWordDataViewModel
    {
        string DescrptionImageID { get; }
        List<INPCVoicePlayButtonViewModel> VoiceDataList { get; }
        string NameText { get; }
        string DescriptionText { get; }
    }
}

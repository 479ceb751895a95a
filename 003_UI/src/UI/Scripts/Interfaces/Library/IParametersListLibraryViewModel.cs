/*
 * A grade browser for character stats. PreviousGrade and NextGrade move the current grade, the
 * grade index is streamed, and ParameterMap holds one ICharacterParameterViewModel per int key.
 */
using Program.Scripts.Domains.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Library
{
    public interface IParametersListLibraryViewModel
    {
        IObservable<int> GradeIndexAsObservable { get; }
        /// <summary>
        /// Fully qualified, which keeps this ManaType apart from any other type with the same name.
        /// </summary>
        UI.Scripts.UIEnum.ManaType ManaType { get; }
        CharacterType CharacterType { get; }
        int MaxGradeNumber { get; }
        int MinGradeNumber { get; }
        int CurrentGradeNumber { get; }
        void PreviousGrade();
        void NextGrade();
        System.Collections.Generic.Dictionary<int, ICharacterParameterViewModel> ParameterMap { get; }
    }
}

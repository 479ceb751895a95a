/*
 * Tracks which grade of one library character group is being viewed and provides parameter view
 * models for every grade. The current grade starts at the content's MinGrade. PreviousGrade and
 * NextGrade move it by one step and stop at MinGrade and MaxGrade. Each successful step pushes the
 * new grade through GradeIndexAsObservable so a view can follow it.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Library.Character;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class ParametersListLibraryViewModel : IParametersListLibraryViewModel
    {
        private readonly Subject<int> _gradeIndexSubject = new Subject<int>();
        readonly CharacterLibraryContent _content;
        private int _currentGrade;
        
        public ParametersListLibraryViewModel(CharacterLibraryContent content)
        {
            _content = content;
            _currentGrade = _content.MinGrade;
        }
        
        public IObservable<int> GradeIndexAsObservable => _gradeIndexSubject.AsObservable();
        public ManaType ManaType => ManaTypeFactory.Cast(_content.Group.Element);
        public CharacterType CharacterType => _content.Group.CharacterType;
        public int MaxGradeNumber => _content.MaxGrade;
        public int MinGradeNumber => _content.MinGrade;
        public int CurrentGradeNumber => _currentGrade;

        public void PreviousGrade()
        {
            if (_currentGrade == _content.MinGrade) return;
            _currentGrade--;
            _gradeIndexSubject.OnNext(_currentGrade);
        }

        public void NextGrade()
        {
            // Example: with MinGrade 1 and MaxGrade 3, starting at 1, two NextGrade calls emit 2
            // and then 3. A third call returns here and emits nothing.
            if (_currentGrade == _content.MaxGrade)
                return;
            _currentGrade++;
            _gradeIndexSubject.OnNext(_currentGrade);
        }

        /// <summary>
        /// Rebuilt on every read. ToDictionary throws if two acquisitions share a grade, so each
        /// grade must appear only once.
        /// </summary>
        public Dictionary<int, ICharacterParameterViewModel> ParameterMap
            => _content.CharacterAcquisitions
                .Select(acquisition => acquisition.Character)
                .ToDictionary(
                    character => character.Grade.Value,
                    character => (ICharacterParameterViewModel) new CharacterParameterViewModel(character)
                );
    }
}

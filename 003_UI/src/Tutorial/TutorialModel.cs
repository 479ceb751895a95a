/*
 * Holds the player's tutorial progress string and saves it through TutorialComponent only when a
 * new value was assigned. Setting Progress marks the model dirty; Persist returns the model either
 * at once or after the save emits.
 */
using System;
using UniRx;
using Program.Scripts.Components.Tutorial;

namespace Tutorial
{
    public class TutorialModel
    {
        private string _progress;
        private bool _dirty;

        private const string FIRST_PROGRESS_VALUE = "start";
        private const string FINISHED_PROGRESS_VALUE = "end";

        public TutorialModel(string progress) {
            _progress = progress;
        }

        public string Progress {
            get { return _progress; }
            set {
                // Assigning the same value keeps the model clean, so Persist issues no save.
                if (_progress == value) return;
                _progress = value;
                _dirty = true;
            }
        }

        public IObservable<TutorialModel> Persist() {
            if (!_dirty) return Observable.Return(this);

            return TutorialComponent.Instance.PersistTutorial(this)
                .Select(_ => this);
        }

        public bool IsFirstAccess() {
            return _progress == FIRST_PROGRESS_VALUE;
        }

        public bool IsFinished() {
            return _progress == FINISHED_PROGRESS_VALUE;
        }

        public IObservable<TutorialModel> Finish() {
            // If progress is already the finished value, the setter changes nothing and Persist
            // may return without saving.
            Progress = FINISHED_PROGRESS_VALUE;
            return Persist();
        }
    }
}

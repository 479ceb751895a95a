/*
 * Stores a current and a maximum point count as reactive integers, plus a plain recovery-remaining
 * time, and hands the counts out as text for display. OnChengeModel merges both point streams into
 * one unit stream, so a view can redraw after either count changes.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Parts
{
    public class SubInformationPlateAUserPointModel
    {
        readonly IntReactiveProperty _userCurrentPoint = new IntReactiveProperty(0);
        readonly IntReactiveProperty _userMaxPoint = new IntReactiveProperty(0);
        /// <summary>
        /// Only the constructor sets this, and it is not reactive, so no change of it ever reaches
        /// OnChengeModel subscribers.
        /// </summary>
        int _recoveryReaminTime;

        public SubInformationPlateAUserPointModel(int currentPoint = 0, int maxPoint = 0, int recoveryRemainTime = 0)
        {
            ChangeUserCurrentPoint(currentPoint);
            ChangeUserMaxPoint(maxPoint);
            _recoveryReaminTime = recoveryRemainTime;
        }

        public int RecoveryRemainTime => _recoveryReaminTime;
        public void ChangeUserCurrentPoint(int userCurrentPoint)
        {
            _userCurrentPoint.Value = userCurrentPoint;
        }

        public void ChangeUserMaxPoint(int userMaxPoint)
        {
            _userMaxPoint.Value = userMaxPoint;
        }

        public string GetUserCurrentPointToString()
        {
            return _userCurrentPoint.ToString();
        }

        public string GetUserMaxPointToString()
        {
            return _userMaxPoint.ToString();
        }

        public IObservable<Unit> OnChengeModel()
        {
            // One subscription to the merged stream hears the current and the maximum count, each
            // through its own property stream.
            var observables =
                new List<IObservable<Unit>>
                {
                    _userCurrentPoint.AsUnitObservable(),
                    _userMaxPoint.AsUnitObservable(),
                };
            return Observable.Merge(observables);
        }
    }
}

/*
 * Keeps a user's rank and the current and next rank point values as reactive integers. The rank is
 * read as text, while the two point values are read as integers so a caller can compute progress
 * from them. OnChengeModel merges all three property streams, so a change to any one of them
 * produces a unit notification.
 */
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Parts
{
    public class SubInformationPlateAUserRankModel
    {
        IntReactiveProperty _userRank = new IntReactiveProperty(0);
        IntReactiveProperty _nextRankPoint = new IntReactiveProperty(0);
        IntReactiveProperty _currentRankPoint = new IntReactiveProperty(0);

        /// <summary>
        /// Arguments pass through the Change methods in rank, current, next order, so calling with
        /// all defaults leaves every property at 0.
        /// </summary>
        public SubInformationPlateAUserRankModel(int userRank = 0, int currentRankPoint = 0, int nextRankPoint = 0)
        {
            ChangeUserRank(userRank);
            ChangeCurrentRankPoint(currentRankPoint);
            ChangeNextRankPoint(nextRankPoint);
        }

        public void ChangeUserRank(int userRank)
        {
            _userRank.Value = userRank;
        }

        public string GetUserRank()
        {
            return _userRank.ToString();
        }

        public void ChangeCurrentRankPoint(int currentRankPoint)
        {
            _currentRankPoint.Value = currentRankPoint;
        }

        public int GetCurrentRankPoint()
        {
            return _currentRankPoint.Value;
        }

        /// <summary>
        /// Despite the parameter name, the value is stored as the next rank point, which
        /// GetUserNextRankPoint returns.
        /// </summary>
        public void ChangeNextRankPoint(int userNextRankPointGauge)
        {
            _nextRankPoint.Value = userNextRankPointGauge;
        }

        public int GetUserNextRankPoint()
        {
            return _nextRankPoint.Value;
        }

        public IObservable<Unit> OnChengeModel()
        {
            var observables =
                new List<IObservable<Unit>>
                {
                    _userRank.AsUnitObservable(),
                    _currentRankPoint.AsUnitObservable(),
                    _nextRankPoint.AsUnitObservable(),
                };
            return Observable.Merge(observables);
        }
    }
}

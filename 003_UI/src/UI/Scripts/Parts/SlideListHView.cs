/*
 * Fills a node with one MissionListCardView per view model; Bind only appends, so replacing the
 * list means calling DeleteMissionListView first.
 */
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class SlideListHView : MonoBehaviour
    {
        [SerializeField] GameObject _missionListCardViewNode;
        [SerializeField] MissionListCardView _missionListCardView;

        public void Bind(ISlideListHViewModel slideListHViewModel)
        {
            foreach (var missionListCardViewModel in slideListHViewModel.MissionListCardViewModels)
            {
                // Each card is a copy of the serialized template, parented under the node.
                var missionListCardView = Instantiate(_missionListCardView, _missionListCardViewNode.transform);
                missionListCardView.Bind(missionListCardViewModel);
            }
        }

        public void DeleteMissionListView()
        {
            _missionListCardViewNode.transform.DestroyChildren();
        }
    }
}

/*
 * Sub-page transition for the mission list popup. LoadAsync fetches the list from
 * MissionComponent, and BindLoadedModels passes it, the button observer and the beginner flag into
 * the popup's view and model. SetBeginner must run before binding for its values to be used.
 */
using System.Collections;
using Program.Scripts.Components.Missions;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Mission
{
	public class MissionListTransition : CommonSubPageTransition
	{
		private System.Collections.Generic.List<Program.Scripts.Domains.Missions.Mission> _missionList;
		private bool _isBeginer;
		private IObserver<bool> _updateBeginnerMissionButton;

		public override IEnumerator LoadAsync()
		{
			var operation = MissionComponent.Instance.GetMissionList().ToYieldInstruction();
			yield return operation;

			_missionList = operation.Result;
		}

		public override void BindLoadedModels()
		{
			var popupMissionListView = GetPopupInstance<MissionListView>();
			var viewModel = new MissionListViewModel(_updateBeginnerMissionButton, _missionList, popupMissionListView);
			popupMissionListView.Bind(viewModel, _isBeginer);

			// Cleared after each bind, so the beginner flag applies to one opening only; the
			// observer is kept and carries over to the next one.
			_isBeginer = false;
		}

		public void SetBeginner(IObserver<bool> updateBeginnerMissionButton, bool isBeginer)
		{
			_updateBeginnerMissionButton = updateBeginnerMissionButton;
			_isBeginer = isBeginer;
		}
	}
}

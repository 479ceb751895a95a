/*
 * Opens the unit detail whole-body sub-page for one character resource. Bind stores the resource
 * ID, LoadAsync loads nothing, and BindLoadedModels passes the ID to
 * SubPageUnitDetailWholeBodyVerView. Because of this, Bind must be called before the page binds.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.UnitDetail
{
	public class SubPageUnitDetailWholeBodyVerTransition : CommonSubPageTransition
	{
		/// <summary>
		/// Until Bind is called, this holds the type's default value.
		/// </summary>
		private Program.Scripts.Domains.Character.ResourceID _resourceID;

		public SubPageUnitDetailWholeBodyVerTransition()
		{ }

		public void Bind(Program.Scripts.Domains.Character.ResourceID resourceID)
		{
			_resourceID = resourceID;
		}

		public override IEnumerator LoadAsync()
		{
			yield break;
		}

		public override void BindLoadedModels()
		{
			var view = _pageInstance.GetComponent<SubPageUnitDetailWholeBodyVerView>();
			view.Bind(_resourceID);
		}
	}
}

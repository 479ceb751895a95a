/*
 * Feeds the base's reused scroll items with character thumbnails, each bound with the library flag
 * given to the latest Bind.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UnityEngine;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	/// <summary>
	/// A character thumbnail list in an infinite scroll.
	/// </summary>
	public class ItemControllerLimited : ControllerLimitedBase<ICommonCharacterThumbnailViewModel>
	{
		private bool _isLibrary;

		public void Bind(List<ICommonCharacterThumbnailViewModel> characters, bool isLibrary = false)
		{
			// Kept in a field because the base calls BindItem again whenever a reused item moves
			// to another entry, long after this Bind returns.
			_isLibrary = isLibrary;
			BindItems(characters);
		}

		protected override void BindItem(GameObject obj, ICommonCharacterThumbnailViewModel viewModel)
		{
			obj.GetComponentInChildren<CommonUnitThumbnail>().Bind(viewModel, isLibrary: _isLibrary);
		}

		protected override void UnbindItem(GameObject obj)
		{
			obj.GetComponentInChildren<CommonUnitThumbnail>().Unbind();
		}
	}
}

/*
 * Loads help images into the Image components under the description node, pairing them by list
 * order, and then scrolls to the top. If there are 5 IDs and 3 images, only the first 3 IDs load.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.Help
{
	public class HelpItemDescriptionView : MonoBehaviour
	{
		#pragma warning disable CS0649
		[SerializeField][Header("項目説明のNode")] private GameObject _descriptionGroupNode;
		[SerializeField][Header("項目説明内に表示する画像のリソースID")] private List<string> _helpItemDescriptionImageId;
		#pragma warning restore CS0649

		private void Start()
		{
			var images = _descriptionGroupNode.GetComponentsInChildren<Image>();
			_helpItemDescriptionImageId.Take(Math.Min(images.Length, _helpItemDescriptionImageId.Count)).Foreach(resourceID =>
			{
				HelpImageLoader.Load(resourceID)
				.Subscribe(sprite =>
				{
					// The slot is found with IndexOf, so a duplicated ID always fills the slot of
					// its first occurrence.
					images[_helpItemDescriptionImageId.IndexOf(resourceID)].sprite = sprite;
					images[_helpItemDescriptionImageId.IndexOf(resourceID)].gameObject.SetActive(true);
				}).AddTo(this);
			});
			var scroll = this.gameObject.GetComponentInChildren<ScrollRect>();
			// A value of 1 sets the vertical scroll to the top of the content.
			scroll.verticalNormalizedPosition = 1;
		}
	}
}

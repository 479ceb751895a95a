/*
 * Inspector-serialized parent node and child prefab, plus a runtime Button object that is never
 * serialized.
 */
using System;
using UnityEngine;
using Vexe.Runtime.Types;

namespace UI.Scripts.PageViewModels.Mypage
{
	[Serializable]
	public class ButtonData
	{
		[OnChanged("OnCheckNull")]
		[Inline]
		public GameObject ParentNode;

		[OnChanged("OnCheckNull")]
		[Inline]
		public GameObject ChildPrefab;

		[NonSerialized]
		public GameObject Button;
	}
}

/*
 * On button click, replaces everything under a shared description node with a fresh copy of this
 * item's description prefab. SetDescriptionNode must be called before the first click, or the
 * clear step has no node to work on.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Help
{
	public class HelpDetailContentView : MonoBehaviour
	{
		#pragma warning disable CS0649
		[SerializeField] [Header("ヘルプ詳細内容ボタン")] private Button _helpDetailContentButton;
		[SerializeField] [Header("ヘルプ項目説明")] private GameObject _helpItemDescription;
		#pragma warning restore CS0649

		private GameObject _descriptionNode;

		public void SetHelpDescription()
		{
			// Old children are destroyed immediately so that only the new description stays under
			// the node.
			foreach (Transform child in _descriptionNode.transform)
			{
				DestroyImmediate(child.gameObject);
			}
			// With false, the copy keeps its local layout relative to the node.
			Instantiate(_helpItemDescription, _descriptionNode.transform, false);
		}

		public void SetDescriptionNode(GameObject descriptionNode)
		{
			_descriptionNode = descriptionNode;
		}

		private void Start()
		{
			// 説明文の表示
			_helpDetailContentButton.OnClickAsObservable().Subscribe(_ =>
			{
				SetHelpDescription();
			}).AddTo(this);
		}
	}
}

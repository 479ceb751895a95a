/*
 * Writes the gold amount into one text field, from either view model interface. Each Bind call
 * adds a new subscription tied to this component, so binding twice runs two updaters on the same
 * text.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderGoldView : MonoBehaviour
	{
		#pragma warning disable 0649
		[SerializeField] private Text _goldTextView;
		#pragma warning restore 0649

		public void Bind(IHavePointHeaderGoldViewModel havePointHeaderGoldView)
		{
			SetGoldTextView(havePointHeaderGoldView);
		}

		public void Bind(IHavePointHeaderAViewModel havePointHeaderAViewModel)
		{
			SetGoldTextView(havePointHeaderAViewModel);
		}

		/// <summary>
		/// Both overloads render the value with plain ToString.
		/// </summary>
		private void SetGoldTextView(IHavePointHeaderGoldViewModel havePointHeaderGoldView)
		{
			havePointHeaderGoldView.ChangeGoldAsObservable.Subscribe(gold =>
			{
				_goldTextView.text = gold.ToString();
			}).AddTo(this);
		}

		private void SetGoldTextView(IHavePointHeaderAViewModel havePointHeaderAViewModel)
		{
			havePointHeaderAViewModel.ChangeGoldAsObservable.Subscribe(gold =>
			{
				_goldTextView.text = gold.ToString();
			}).AddTo(this);
		}
	}
}

/*
 * Connects the contact page's view to its view model. The category plate child is bound to the
 * view model's plate, the type-selection button passes clicks to the view model, and the help
 * button asks the page router for the help page transition. AddTo ties every click subscription to
 * this component's lifetime.
 */
using System;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions.Help;
using UI.Scripts.PageTransitions.Mission;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
	public class ContactMainView : MonoBehaviour
	{
		[Header("カテゴリープレート")]
		[SerializeField]
		NodeFactory _categoryPlate;

		[Header("種別選択ボタン")]
		[SerializeField]
		Button _typeSelection;

		[Header("ヘルプページボタン")]
		[SerializeField]
		Button _helpPage;

		public void Bind(IContactMainViewModel viewModel)
		{
			_categoryPlate.Instance.GetComponent<CategoryPlateView>().Bind(viewModel.CategoryPlate);
			_typeSelection
				.OnClickAsObservable()
				.Subscribe(_ => viewModel.OnClickTypeSelection())
				.AddTo(this);
			_helpPage
				.OnClickAsObservable()
				.Subscribe(_ => SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<HelpMainTransition>(false))
				.AddTo(this);
		}
	}
}

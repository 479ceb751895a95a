/*
 * Shows the result of receiving presents and, if new characters were obtained, opens a follow-up
 * popup. SetResult must run before LoadAsync, because LoadAsync reads the view model it creates.
 * If characters were received, LoadAsync refreshes the owned character list without cache.
 * BindLoadedModels binds the result, then handles the OK and close buttons by playing a sound,
 * closing this popup and, if needed, opening SubPageFirstAvailableCharaTransition with the new
 * characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.PresentContent;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.PageViewModels.Present;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.SubPage.Present;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
	public class SubReceiptListTransition : CommonSubPageTransition
	{
		private ReceiptListViewModel _receiptListViewModel;
		private List<NewCharacterAcquired> _newCharacters;
		/// <summary>
		/// This is the number of presents that failed to be received, shown by the view.
		/// </summary>
		private int _failedCount; 
		
		public SubReceiptListTransition()
		{ }

		public override IEnumerator LoadAsync()
		{
			// The owned character list is refetched only when characters were actually received;
			// otherwise, loading finishes at once.
			if (_receiptListViewModel.ReceivedCharactersViewModel != null && 
			    _receiptListViewModel.ReceivedCharactersViewModel.Count > 0)
			{
				yield return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
				                                      .StartAsCoroutine(
				                                                        _ => { },
				                                                        ex =>
				                                                        {
					                                                        // The error is logged and then thrown again, so the
					                                                        // failure reaches the code running this coroutine.
					                                                        UnityEngine.Debug.LogError(
					                                                                                   "Fail To Update Cache over Get Having Character List :" +
					                                                                                   ex.Message);
					                                                        throw ex;
				                                                        });

			}
		}

		public override void BindLoadedModels()
		{
			var popup = GetPopupInstance<ReceiptListView>();

			popup.Bind(_receiptListViewModel, _failedCount);
			
			// Either button takes the same path. Both subscriptions are tied to the popup's
			// lifetime by AddTo.
			Observable.Merge(popup.OnClickOKButton(), popup.OnClickCloseButton())
					  .Subscribe(_ =>
					             {
						             // This is decided once, before closing, so the sound choice
						             // and the follow-up popup always agree.
						             var isnewchara = _newCharacters != null && _newCharacters.Count > 0;

						             if (isnewchara)
						             {
							             SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
						             }
						             else
						             {
							             SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE2);
						             }

						             // The follow-up popup opens only after the close coroutine
						             // finishes, so the two popups never overlap.
						             Observable.FromCoroutine(PopupController.Instance.Close)
						                       .Subscribe(__ =>
						                                  {
							                                  if (isnewchara)
							                                  {
								                                  // The new characters are given to the transition
								                                  // before OpenPopup runs, so its loading and binding
								                                  // can see them.
								                                  var transition = PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();
								                                  transition.SetNewCharacters(_newCharacters);

								                                	Observable.FromCoroutine(() => PopupController.Instance.OpenPopup<SubPageFirstAvailableCharaTransition>())
								                                	          .Subscribe();
							                                  }
						                                  })
						                       .AddTo(popup);
					             })
					  .AddTo(popup);
		}
		
		/// <summary>
		/// This builds the whole state that the later LoadAsync and BindLoadedModels calls read
		/// from one receive result.
		/// </summary>
		public void SetResult(ReceivePresentResult result)
		{
			_receiptListViewModel = new ReceiptListViewModel(result);

			_failedCount = result.FailedCount;
			
			// A null list clears the earlier value, so a reused transition never shows a
			// previous result's characters in the follow-up popup.
			if (result.NewCharacters != null)
			{
				_newCharacters = result.NewCharacters;
			}
			else
			{
				_newCharacters = null;
			}
		}
	}
}

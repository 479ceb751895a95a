/*
 * Loads and binds the My Page screen after first checking for a pending login bonus. LoadAsync
 * fetches login-bonus data; if any comes back it stops, and BindLoadedModels sends the user to
 * LoginBonusTransition instead of showing My Page. Otherwise LoadAsync runs nine requests in
 * parallel, several of which store their results in fields. BindLoadedModels then plays the My
 * Page scenario and, once it emits, builds MyPageViewModel from those fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.LoginBonus;
using Program.Scripts.Components.MyPage;
using Program.Scripts.Components.Present;
using Program.Scripts.Components.SupportUser;
using Program.Scripts.Domains.LoginBonus;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Domains.SupportUser;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions.LoginBonus;
using UI.Scripts.PageViewModels;
using UI.Scripts.PageViewModels.Mypage;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.FunctionBlockade;
using MyData = Program.Scripts.Domains.MyData.MyData;
using GameUser = Program.Scripts.Domains.GameUser.GameUser;
using UI.Scripts.Common;

namespace UI.Scripts.PageTransitions.Mypage
{
	using Unit = UniRx.Unit;
	public class MypageTransition : PageTransition
	{
		private Program.Scripts.Domains.SupportUser.SupportUsage.Result _supportUsageResult;
		private Program.Scripts.Domains.LoginBonus.LoginBonus _loginBonus;
		private FunctionBlockadeInfo _functionBlockadeInfo;
		private MyPageCharacterViewModel _myPageCharacterViewModel;
		private bool _isDuringEvent;
		private bool _isNotAchievedBeginnerMission;
		private List<MyPageBanner> _mypageBanner;
		private MyPageCharacter _standingCharacter;
		private GameUser _gameUserData;
		private bool _isTitleOfter;

		public override IEnumerator LoadAsync()
		{
			_loading.Value = true;

			//ログインボーナス取得
			yield return LoginBonusComponent.GetInstance().GetLoginBonusData().StartAsCoroutine(loginbonus => { _loginBonus = loginbonus; }, ex =>
			{
				Debug.LogError("ログボ取得失敗" + ex);
			});

			// A bonus skips all My Page loading, because BindLoadedModels will go to the
			// login-bonus page and none of that data would be shown.
			if (_loginBonus != null)
			{
				_loading.Value = false;
				yield break;
			}
			
			
			// First() ends the scenario refresh after its first value, so WhenAll can complete
			// even if the source would keep emitting.
			var scenarioPreloader = MyPageComponent.GetInstance().RefreshScenarios().First();
			var download = AssetBundleSplitDownloader.DownloadMyPage();
			var mypage = LoadMyPageData();
			var support = LoadSupportUsage();
			var quest = MyData.MainQuestProgress.RefreshProgress();
			var blockade = LoadFunctionBlockade();
			var refleshCurrencies = ConsumableCurrencyData.Instance.RefleshCurrencies();
			var refleshApAndBp = ConsumablePointData.Instance.RefleshApAndBp();
			var refleshNotification = MyData.NotificationSummaryData.RefreshNotificationSummary();
			
			// WhenAll finishes only when every source has completed, and it fails as soon as any
			// source errors.
			var yieldRequest = Observable.WhenAll(scenarioPreloader, download, mypage, support, quest, blockade,
															 refleshCurrencies, refleshApAndBp, refleshNotification)
													.ToYieldInstruction();

			yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);
			// The flag is cleared only after the combined wait returns.
			_loading.Value = false;
		}

		public override void BindLoadedModels()
		{
			if (_loginBonus != null)
			{
				// Bind must come before Transition, because LoginBonusTransition builds its view
				// model in Bind; the return leaves My Page unbound.
				var transition = PageRouter.Instance.GetTransition<LoginBonusTransition>();
				transition.Bind(_loginBonus);
				TransitionController.Instance.Transition<LoginBonusTransition>(transition);
				return;
			}

			var scenarioPlayer = new MyPageScenarioPlayer();
			// My Page is bound only once the scenario player emits; if it errors, the exception is
			// logged and BindMyPage never runs.
			scenarioPlayer.Play()
						  .Subscribe(_ => BindMyPage(), Debug.LogException);
		}

		private void BindMyPage()
		{
			var view = _pageInstance.GetComponent<MyPageView>();
			// IsArenaOpen is read from MyData at bind time, not stored during loading like the
			// other arguments.
			var viewModel = new MyPageViewModel(_mypageBanner, _supportUsageResult, _standingCharacter, view.gameObject,
												_gameUserData, _isDuringEvent, MyData.MainQuestProgress.IsArenaOpen.Value,
												_isNotAchievedBeginnerMission, _isTitleOfter);
			view.Bind(viewModel);

			// The flag set by TitleOfter is used for one binding only and must be set again before
			// the next load.
			_isTitleOfter = false;
		}

		/// <summary>
		/// マイページ用の全データを取得
		/// </summary>
		private IObservable<Unit> LoadMyPageData()
		{
			var mypageRequest = MyPageComponent.GetInstance()
											   .Get()
											   .Do(mypageData =>
											   {
												   _standingCharacter = mypageData.MyPageCaracter;
												   _mypageBanner = mypageData.MyPageBanner;
												   _gameUserData = mypageData.GameUser;
												   _isNotAchievedBeginnerMission = mypageData.IsBeginnerMissionOpen;
												   _isDuringEvent = mypageData.NotificationSummary.EventQuestInSession();

												   // The distribution request is its own subscription,
												   // not part of the returned stream, so WhenAll does
												   // not wait for it.
												   if (mypageData.HasNewDistribution)
												   {
													   PresentComponent.Instance.ReceiveDistributions()
																	   .Subscribe(_ => { }, ex =>
																	   {
																		   Debug.LogError(
																			   "Failed to receive Distribution:" + ex.Message);
																		   throw ex;
																	   });
												   }
											   }
											 , ex =>
											   {
												   // The error is logged and thrown again, so the
												   // failure does not stop here and reaches the
												   // combined request.
												   Debug.LogError("Failed to Load:" + ex.Message);
												   throw ex;
											   });

			// WhenAll needs only completion from this stream; the data has already gone into
			// fields through Do.
			return mypageRequest.AsUnitObservable();
		}

		/// <summary>
		/// サポの利用数取得用定義を取得
		/// </summary>
		private IObservable<Unit> LoadSupportUsage()
		{
			var supportUsageRequest = SupportUserComponent.Instance
														  .GetSupportUsageResult()
														  .Do(result => { _supportUsageResult = result; });

			// Like the other loaders, it records its result in a field through Do and returns only
			// a completion signal.
			return supportUsageRequest.AsUnitObservable();
		}
		
		private IObservable<Unit> LoadFunctionBlockade()
		{
			var blockadeRequest = GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList()
															  .Do(info => { _functionBlockadeInfo = info; });

			return blockadeRequest.AsUnitObservable();
		}

		public void TitleOfter()
		{
			// Sets the flag passed to MyPageViewModel on the next BindMyPage call, which clears it
			// again.
			_isTitleOfter = true;
		}
	}
}

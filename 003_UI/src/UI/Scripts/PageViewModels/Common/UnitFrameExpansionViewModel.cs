/*
 * Drives the character frame expansion purchase: shows fixed cost and size figures, sends the
 * expansion request and reacts to its result. A successful result updates the locally held
 * capacity, refreshes the main currency and closes the expansion popup once the success popup's
 * button is pressed. A shortage of currency is not handled here but pushed to
 * OnShowPopupNotEnoughCurrecies for the view. Unknown results and stream errors both end in an
 * error popup.
 */
using System;
using AssetBundles;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Common
{
  public class UnitFrameExpansionViewModel
  {
    /// <summary>
    /// A plain Subject, so only views already subscribed when the shortage result arrives see it.
    /// </summary>
    private readonly Subject<Unit> _onShowPopupNotEnoughCurrecies = new Subject<Unit>();
    private const int EXPANDED_SUCCESS_POPUP_ID = 51; 
    private const int EXPAND_BILLING_CURRENCY_AMOUNT = 5;
    private const int EXPAND_FRAME_AMOUNT = 10;

    public UnitFrameExpansionViewModel()
    {
    }

    public int RequiredMainCurrency
    {
      get { return EXPAND_BILLING_CURRENCY_AMOUNT; }
    } // 拡張する時に必要なコスト

    public int ExpandFrameAmount
    {
      get { return EXPAND_FRAME_AMOUNT; }
    } //拡張で増える個数

    public int AmountUnitFrameBeforeExpand
    {
      get { return HavingData.Instance.MaxPossesion.Value.Character; }
    } //拡張前のフレーム数

    /// <summary>
    /// Computed from the current capacity, e.g. a capacity of 50 gives 60; it does not read the
    /// server result.
    /// </summary>
    public int AmountUnitFrameAfterExpand
    {
      get { return AmountUnitFrameBeforeExpand + EXPAND_FRAME_AMOUNT; }
    }  //拡張後のフレーム数

    public IObservable<Unit> OnShowPopupNotEnoughCurrecies
    {
      get { return _onShowPopupNotEnoughCurrecies; }
    }

    public void AddExpansitionCharacter()
    {
      // The loading overlay is opened before the request, and Finally closes it whether the stream
      // completes or fails.
      LoadingShortTransition.StartLoading();
      GameUserComponent.Instance.AddExpansionCharacter()
        .Finally(() => LoadingShortTransition.EndLoading())
        .Subscribe(expansionResult =>
        {
          switch (expansionResult.Type)
          {
            case ExpansionResultType.Success:
              CompleteExpand(expansionResult.Capacity);
              break;
            case ExpansionResultType.NotEnoughCurrencies:
              _onShowPopupNotEnoughCurrecies.OnNext(Unit.Default);
              break;
            case ExpansionResultType.Unknown:
              var exception = new ExtendedException("キャラ最大所持数拡大が失敗しました", "EquipFrameExtensionViewModel.cs");
              ErrorPopupController.ShowErrorPopup(exception);
              break;
          }
        }, exception =>
        {
          var ex = new ExtendedException("キャラ最大所持数拡大が失敗しました", "EquipFrameExtensionViewModel.cs");
          ErrorPopupController.ShowErrorPopup(ex);
        });
    }

    /// <summary>
    /// capacity is the value returned by the server and replaces the stored character limit instead
    /// of adding EXPAND_FRAME_AMOUNT locally.
    /// </summary>
    private void CompleteExpand(int capacity)
    {
      HavingData.Instance.UpdateCharacterPossesion(capacity);
      // Subscribe with no handlers is what starts the refresh; its result and errors are ignored
      // here.
      ConsumableCurrencyData.Instance.RefleshMainCurrency().Subscribe();
      
      // The transition is looked up before the popup opens so the close call inside the button
      // callback can refer to it.
      var transition = PopupController.Instance.GetTransition<UnitFrameExtensionTransition>();
      PopupController.Instance
        .ObservableCommonPopupSelectButton(EXPANDED_SUCCESS_POPUP_ID)
        .Subscribe(type =>
        {
          PopupController.Instance.CloseSelectStartAsCoroutine(transition);
        });
    }
  }
}

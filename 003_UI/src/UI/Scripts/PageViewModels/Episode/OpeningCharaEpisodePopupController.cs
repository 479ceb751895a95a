/*
 * Opens common popup POPUP_ID and closes every popup once a choice arrives. Only when the second
 * button is chosen does it then move to the episode-reading page bound to the character episode
 * type.
 */
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
  public class OpeningCharaEpisodePopupController
  {
    private const int POPUP_ID = 308;

    public static void OpenCharaEpisodePopup()
    {
        // The coroutine yields an IObservable of the button choice, and SelectMany flattens it so
        // the subscriber receives the SelectType itself.
        Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(POPUP_ID))
          .SelectMany(x => x)
          .Subscribe(selectType =>
                     {
                       PopupController.Instance.CloseAllStartAsCoroutine();
                       if (selectType != SelectType.Button2)
                       {
                         return;
                       }

                       PageRouter.Instance.GetTransition<EpisodeReadingTransition>().Bind(EpisodeType.Character);
                       PageRouter.Instance.DoTransition<EpisodeReadingTransition>(false);
                     });

    }
  }
}

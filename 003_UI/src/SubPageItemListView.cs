/*
 * A popup that fills a slide list with every item of a view model and closes through the shared
 * PopupController when its close button is clicked. Open and Close each play a named animator
 * state, and Close also hides the object once its animation ends.
 */
using System.Collections;
using System.Linq;
using JetBrains.Annotations;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Item;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public class SubPageItemListView : UI.Scripts.Parts.Popup
{
    [SerializeField]
    NodeFactory _nodeFactory;

    [SerializeField]
    private Button _closeButton;

    [SerializeField]
    private Animator _subpageOpenCloseanimation;

    private const string OPEN_ANIMATION_NAME = "SubPageIndexAnimation_Open";
    private const string CLOSE_ANIMATION_NAME = "SubPageIndexAnimation_Close";

    public IObservable<Unit> OnClickCloseButton()
    {
        return _closeButton.OnClickAsObservable();
    }

    public void Bind(IItemListBGWhiteViewModel viewModel)
    {
        // Each Bind call adds one more click subscription. Only the inner close subscription is
        // tied to this object's lifetime through AddTo.
        OnClickCloseButton().Subscribe(_ => {

            PopupController.Instance.Close().ToObservable().Subscribe().AddTo(this);
        });

        // Items are added to the SlideListItemListView on the factory's instance in the view
        // model's order, each with true as the second argument.
        var slideListResultItem = _nodeFactory.Instance.GetComponent<SlideListItemListView>();
        viewModel.ItemList.ToList().ForEach(item => {
            
            slideListResultItem.AddNode(item, true);
            });
    }

    public override IEnumerator Open()
    {
        yield return _subpageOpenCloseanimation.PlayAsync(OPEN_ANIMATION_NAME);
    }

    public override IEnumerator Close()
    {
        yield return _subpageOpenCloseanimation.PlayAsync(CLOSE_ANIMATION_NAME);
        // Deactivation waits for the close animation to finish so that the animation stays
        // visible.
        this.gameObject.SetActive(false);
    }
}

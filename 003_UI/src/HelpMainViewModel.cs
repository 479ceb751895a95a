/*
 * Drives the help page's back button: a click plays the first common sound effect and routes to
 * the my-page transition with isStack off.
 */
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HelpMainViewModel : MonoBehaviour
{
    [SerializeField] 
    private GameObject _pageBackButtonGameObject;
    
    private void Start()
    {
        // The assigned object must carry a Button component, and AddTo(this) ends the click
        // subscription when this component is destroyed.
        _pageBackButtonGameObject.GetComponent<Button>()
            .OnClickAsObservable(30)
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                SingletonMonoBehaviour<PageRouter>.Instance
                    .DoTransition<MypageTransition>(isStack: false);
            })
            .AddTo(this);
    }
}

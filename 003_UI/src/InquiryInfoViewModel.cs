/*
 * Wires the inquiry screen's back button: each click plays a common sound effect and then asks the
 * page router to move to the my-page screen.
 */
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// お問い合わせ画面のビュワー
/// </summary>
public class InquiryInfoViewModel : MonoBehaviour
{
	[SerializeField]
	private GameObject _pageBackButtonGameObject;
	
	/// <summary>
	/// 開始処理
	/// </summary>
	private void Start()
	{
		// The referenced GameObject must carry a Button; AddTo(this) ends the subscription when
		// this component is destroyed.
		_pageBackButtonGameObject.GetComponent<Button>()
			.OnClickAsObservable()
			.Subscribe(_ =>
			{
				SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
				SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MypageTransition>();
			})
			.AddTo(this);
	}
}

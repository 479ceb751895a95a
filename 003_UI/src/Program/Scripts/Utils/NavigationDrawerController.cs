using Program.Scripts.Utils;
using UnityEngine;
using DG.Tweening;
using UniRx;
using UnityEngine.UI;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Utils
{
	public class NavigationDrawerController : MonoBehaviour
	{
		[SerializeField]
		[Header("NavigationDrawerのPrefab")]
		public GameObject _navigationDrawer;

		void Awake()
		{
			// The drawer is created only on PlatformType.TORVATRANative and is kept across scene loads.
			if (PlatformType.TORVATRANative == ConfigProvider.Platform.GetPlatformType())
			{
				var drawer = Instantiate(_navigationDrawer);
				DontDestroyOnLoad(drawer);
			}
		}
	}
}

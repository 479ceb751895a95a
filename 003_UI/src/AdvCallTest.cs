/*
 * Test harness that waits for asset bundle setup at scene start, then asks the adventure
 * controller to play a scenario and logs its startup or its error.
 */
using System.Collections;

using AssetBundles;

using Adventure.Scripts;

using Program.Scripts.Components.Communication.TellMeDomain;

using UniRx;

using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class AdvCallTest : MonoBehaviour
{
	[SerializeField]
	private Button StartButton;

	static void OnNext(Unit _)
	{
		Debug.unityLogger.Log("起動完了");
	}

	static void OnNext(System.Exception ex)
	{
		Debug.unityLogger.LogError("[ADV]", ex.Message);
	}

	private void callScenario()
	{
		var advCtrl = AdvController.Instance;
		// An empty label makes the controller fall back to its default start label.
		advCtrl.StartPlayScenario(string.Empty).Subscribe(OnNext, OnNext);
	}

	private IEnumerator Start()
	{
		yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);
		if (this.StartButton != null)
		{
			callScenario();
		}
	}
}

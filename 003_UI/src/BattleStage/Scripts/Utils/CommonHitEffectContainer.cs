/*
 * Exposes a list of GameObjects set in the inspector; GetAssetBundles returns that list itself,
 * not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleStage.Scripts.Utils
{
	public class CommonHitEffectContainer : MonoBehaviour
	{
		[SerializeField]
		List<GameObject> _assetBundles;
	
		public IEnumerable<GameObject> GetAssetBundles()
		{
			return _assetBundles;
		}
	}
}

/*
 * Instantiates Prefab lazily as a child of this object, on first Instance access or in Awake when
 * CreateOnAwake is set, and reuses it until Destroy.
 */
using System;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI.Scripts.Utils
{
	[DisallowMultipleComponent]
	public class NodeFactory : MonoBehaviour
	{
		[SerializeField] private GameObject Prefab;
		[SerializeField] private bool CreateOnAwake;

		private GameObject _instance;

		public GameObject Instance
		{
			get { return GetOrCreate(); }
		}

		public bool HasInstance { get { return _instance != null; } }

		public void Destroy()
		{
			Object.Destroy(_instance);
			// Object.Destroy is deferred to the end of the frame, so an Instance access before
			// then builds a second copy while the old one still exists.
			_instance = null;
		}

		private GameObject GetOrCreate()
		{
			return _instance ?? (_instance = CreateInstance());
		}

		private GameObject CreateInstance()
		{
			return Object.Instantiate(Prefab, transform, false);
		}

		private void Awake()
		{
			if (CreateOnAwake)
			{
				GetOrCreate();
			}
		}
		
		public void SetActive(bool isActive)
		{
			gameObject.SetActive(isActive);
		}
	}
}

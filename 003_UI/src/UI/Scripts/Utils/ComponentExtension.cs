/*
 * Hides a component's GameObject for one frame; the re-show is bound to parent, so destroying
 * parent first leaves it hidden.
 */
using UnityEngine;
using UniRx;

namespace UI.Scripts.Utils
{
	public static class ComponentExtension {
		public static void DeactivateOneFrame(this Component component, Component parent) {
			component.gameObject.SetActive(false);
			Observable.NextFrame().Subscribe(_ => component.gameObject.SetActive(true)).AddTo(parent);
		}
	}
}

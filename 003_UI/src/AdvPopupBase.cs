/*
 * Base for popups that play an open or close state on an assigned Animator and let a coroutine
 * wait for it to finish; subclasses may override both state names.
 */
using System;
using System.Collections;

using UnityEngine;

public class AdvPopupBase : MonoBehaviour
{
	[SerializeField]
	private Animator _openCloseAnime;

	protected virtual string OPEN_ANIME  => "SubPageIndexAnimation_Open";
	protected virtual string CLOSE_ANIME => "SubPageIndexAnimation_Close";

	protected IEnumerator CoWaitOpenAnime()
	{
		this._openCloseAnime.Play(this.OPEN_ANIME);
		// Waiting one frame lets the Animator enter the new state before layer 0 is watched.
		yield return null;
		yield return new WaitForAnimation(this._openCloseAnime, 0);
	}

	protected IEnumerator CoWaitCloseAnime(Action endAction)
	{
		this._openCloseAnime.Play(this.CLOSE_ANIME);
		yield return null;
		yield return new WaitForAnimation(this._openCloseAnime, 0);

		endAction();
	}
}

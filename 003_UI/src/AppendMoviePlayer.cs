/*
 * Plays two movies back to back. It fetches the controller again, then loads and prepares the
 * first file through the base player, appends the second to its queue, and requests playback.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CriManaMovieControllerForUI))]
public class AppendMoviePlayer : CRIPlayer
{
	private List<string> _files = new List<string>();

	public void Play(string file1, string file2)
	{
		_criManaController = GetComponent<CriManaMovieControllerForUI>();

		if (_criManaController == null)
		{
			Debug.Log("_criManaController == null");
			return;
		}

		if (_criManaController.player == null)
		{
			Debug.Log("_criManaController.player == null");
			return;
		}

		Debug.Log(file1);
		Debug.Log(file2);
		
		SetFileName(file1);
		AddFileName(file2);
		
		Play();
	}
}

/*
 * Wraps a CriManaMovieControllerForUI so that a .usm movie from the temporary cache folder can be
 * prepared, started and stopped. This component's Update drives the player every frame. The file
 * comes from the serialized name in OnEnable, or once through SetFileName, and AddFileName can
 * queue more. A Play call made before the player reaches Ready only records a reservation, which
 * Update carries out when Ready arrives. Time.timeScale sets the speed and the pausing, and
 * OnInitialized and OnPlayEnd report readiness and the end of playback.
 */
using System;
using System.IO;
using UniRx;
using UnityEngine;
using CriMana;

[RequireComponent(typeof(CriManaMovieControllerForUI))]
public class CRIPlayer : MonoBehaviour
{
	[SerializeField] private string _fileName;
	[SerializeField] private bool _isloop; //クリ側でloop対応はしてるのだけど動いてくれないので
	/// <summary>
	/// When true, Update starts the movie on its first Ready frame, and Play returns without doing
	/// anything.
	/// </summary>
	[SerializeField] private bool _playOnAwake = true;
	[SerializeField] private bool _isAutoStop;
	
	/// <summary>
	/// Play sets this when it is called before Ready. Update clears it and starts playback on the
	/// first Ready frame.
	/// </summary>
	private bool _isPlayeservation = false;
	private bool _isReady;

	private Subject<Unit> _initializeSubject = new Subject<Unit>();
	/// <summary>
	/// Completes after the first Ready frame. A subscriber added later receives only OnCompleted,
	/// not the Unit value.
	/// </summary>
	public IObservable<Unit> OnInitialized { get { return _initializeSubject; } }

    //ムービーの再生が完了した時に呼ばれるコールバック
    private Subject<Unit> _playEndSubject = new Subject<Unit>();
    /// <summary>
    /// Update pushes to the subject on every frame the status stays PlayEnd, so Take(1) gives each
    /// subscriber a single notification.
    /// </summary>
    public IObservable<Unit> OnPlayEnd { get { return _playEndSubject.Take(1); } }

	protected CriManaMovieControllerForUI _criManaController;
	
    private void OnEnable()
    {
        _criManaController = GetComponent<CriManaMovieControllerForUI>();
        
	    if (FileNameCheck(_fileName))
	    {
	        _criManaController.player.SetFile(null, GetFilePath(_fileName));
	        _criManaController.player.cuePointCallback += (ref CriMana.EventPoint point) => { }; //これがないとクラッシュする、、、
	        _criManaController.player.SetBufferingTime(0.1f);
	        _criManaController.player.Prepare();
	        _criManaController.player.SetSpeed(Time.timeScale);
	    }
    }
    
    private void OnDisable()
    {
	    Stop();
    }

	void Update()
    {
	    if (!this.enabled)
	    {
		    return;
	    }
	    
	    if (!FileNameCheck(_fileName))
	    {
		    return;
	    }
	    
	    if (_criManaController == null || _criManaController.player == null)
	    {
		    return;
	    }

	    if (_criManaController.player.status == Player.Status.Error)
		{
			return;
		}
		
		_criManaController.player.Loop(_isloop);
	    _criManaController.player.SetSpeed(Time.timeScale);
        _criManaController.player.Update();
		
		switch (_criManaController.player.status)
		{
			case Player.Status.Dechead:
			case Player.Status.WaitPrep:
			case Player.Status.Prep:
				break;
			// Ready can last many frames when nothing starts the movie. After OnCompleted the
			// subject ignores further OnNext calls, so OnInitialized fires once.
			case Player.Status.Ready:
				//再生ができるようになった
				_isReady = true;
				// はやくバックグラウンドにいったときに事故るのでダメっぽい
				if (_playOnAwake || _isPlayeservation) 
				{
					_isPlayeservation = false;
					_criManaController.player.Start();
				}
				_initializeSubject.OnNext(Unit.Default);
				_initializeSubject.OnCompleted();
				break;
			// Pauses at a timeScale of 0 or below and resumes only at 1 or above. For example, at
			// 0.5 a paused movie stays paused and a playing movie keeps going at half speed.
			case Player.Status.Playing:
				//Timeスケールによるpause管理
				if(Time.timeScale <= 0.0f && _criManaController.player.IsPaused() == false)
				{
					_criManaController.player.Pause(true);
				}
				else if (Time.timeScale >= 1.0 &&  _criManaController.player.IsPaused() == true)
				{
					_criManaController.player.Pause(false);
				}
				break;
			// A looping movie is not auto-stopped here.
			case Player.Status.PlayEnd:
				//再生完了した
				_playEndSubject.OnNext(Unit.Default);
				if (_isloop == false && _isAutoStop)
				{
					Stop();
				}
				break;
			case Player.Status.Stop:
			case Player.Status.StopProcessing:
				break;
			case Player.Status.Error:
				break;
		}
	}
	
	public void Play()
	{		
		if (!FileNameCheck(_fileName))
		{
			return;
		}
	
		if (_criManaController == null)
		{
			return;
		}

		// Awakeで再生済み
		if (_playOnAwake)
		{
			return;
		}

		// まだ再生可能じゃない
		if (!_isReady)
		{
			_isPlayeservation = true;
			return;
		}
		
		_criManaController.player.SetSpeed(Time.timeScale);
		_criManaController.player.Start();
	}
	
	public void Stop()
	{
		if (!FileNameCheck(_fileName))
		{
			return;
		}
		
		if (_criManaController == null)
		{
			return;
		}
		_criManaController.Stop();
	}
	
	/// <summary>
	/// Only the first name is accepted, and the file must exist. The controller must already be
	/// fetched, because its player is used directly.
	/// </summary>
	public void SetFileName(string filename)
	{
		// _fileNameが空でなければ、後から代入されてもスルー
		if (!string.IsNullOrEmpty(_fileName))
		{
			return;
		}
		
		if (FileNameCheck(filename))
		{
			_fileName = filename;
			_criManaController.player.SetFile(null, GetFilePath(_fileName));
			_criManaController.player.SetBufferingTime(0.1f);
			_criManaController.player.Prepare();
		}
	}
	
	/// <summary>
	/// Queues a file after the current one. Unlike SetFileName, it leaves _fileName alone and does
	/// not call Prepare.
	/// </summary>
	public void AddFileName(string filename)
	{	
		if (FileNameCheck(filename))
		{
			_criManaController.player.SetFile(null, GetFilePath(filename), CriMana.Player.SetMode.Append);
		}
	}
	
	/// <summary>
	/// For example, "Opening" becomes &lt;temporaryCachePath&gt;/opening.usm.
	/// </summary>
	protected string GetFilePath(string filename)
	{
		return Application.temporaryCachePath + "/" + filename.ToLower() + ".usm";
	}
	
	//ファイルがあるかどうか
	private bool FileNameCheck(string filename)
	{
		if (string.IsNullOrEmpty(filename))
		{
			return false;
		}
		
		if (!File.Exists(GetFilePath(filename)))
		{
		    return false;
		}
		
		return true;
	}

	private void OnDestroy()
    {
        _playEndSubject.Dispose();
    }
}

/*
 * Toggles a debug room object on and off from any platform. Every frame, a check looks for a
 * keyboard Space press, or for three or more touches or a face-up device held for more than five
 * seconds.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using System;
using UI.Scripts;

public class DebugRoomController : SingletonMonoBehaviour<DebugRoomController>
{
    [SerializeField] private GameObject _debugRoom;
    [SerializeField, Header("使用したいプラットフォームの種類")] private PlatformType _platform;
    /// <summary>
    /// Counts how long the touch or tilt gesture has lasted without a break, in seconds.
    /// </summary>
    private float _touchSeconds = 0;

    public GameObject DebugRoom
    {
        set => _debugRoom = value;
    }
    
    public PlatformType Platform => _platform;
    
    void Start()
    {
        Observable.EveryUpdate()
            .Where(_ => IsInputDebugRoomCommand())
            .Where(_ => _debugRoom != null)
            .Subscribe(_ => _debugRoom.SetActive(!_debugRoom.activeSelf))
            .AddTo(this);
    }

    /// <summary>
    /// A gesture frame adds deltaTime and any other frame resets it. At a steady 60 fps, the count
    /// passes 5 s after about 300 frames in a row, returns true once and starts again from zero.
    /// </summary>
    private bool IsInputDebugRoomCommand()
    {
        if (Input.touchCount >= 3 || Input.acceleration.z > 0.8f)
        {
            _touchSeconds += Time.deltaTime;
            if (_touchSeconds > 5f)
            {
                _touchSeconds = 0;
                return true;
            }
        }
        else
        {
            _touchSeconds = 0;
        }
            
        return Input.GetKeyDown(KeyCode.Space);
    }
}

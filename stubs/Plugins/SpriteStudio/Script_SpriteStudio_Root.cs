// Stand-in for the SpriteStudio renderer's animation root (Script_SpriteStudio_Root), compiled into
// the game's assembly with Library_SpriteStudio. Nothing is drawn: the root keeps the animation
// index, frame, speed, opacity and play state, moves the frame on each Update at the animation's
// frame rate, and reports the end of play through FunctionPlayEnd.
using UnityEngine;

public class Script_SpriteStudio_Root : MonoBehaviour
{
    public delegate bool FunctionCallBackPlayEnd(Script_SpriteStudio_Root scriptRoot, GameObject objectControl);

    public delegate void FunctionCallBackUserData(Script_SpriteStudio_Root scriptRoot, string nameParts, int idParts,
        int indexAnimation, int frameNoDecode, int frameNoKeyData, Library_SpriteStudio.Data.AttributeUserData data,
        bool flagWayBack);

    public Script_SpriteStudio_DataAnimation DataAnimation;
    public Script_SpriteStudio_ManagerDraw InstanceManagerDraw;
    public GameObject InstanceGameObjectControl;
    public Material[] TableMaterial = new Material[0];
    public float RateSpeed = 1f;
    public float RateOpacity = 1f;
    public bool FlagHideForce;
    public int IndexAnimation;

    public FunctionCallBackPlayEnd FunctionPlayEnd;
    public FunctionCallBackUserData FunctionUserData;

    private bool _playing;
    private bool _paused;
    private float _frame;
    private int _timesPlayed;

    // How many times a play runs; 0 or less plays forever (the game sets -1 on a looping effect).
    public int TimesPlay;

    public int FrameNo
    {
        get { return (int)_frame; }
    }

    // Starts an animation. A negative index keeps the current one, a count of 0 or less plays
    // forever (the game passes -1 where it loops, 1 where it plays once), a negative frame starts
    // at 0 and a speed of 0 keeps the current speed.
    public bool AnimationPlay(int indexAnimation = -1, int timesPlay = -1, int frameInitial = -1, float rateSpeed = 0f)
    {
        var data = DataAnimation != null ? DataAnimation.ListDataAnimation : null;
        if (indexAnimation >= 0)
        {
            if (data != null && indexAnimation >= data.Length)
            {
                return false;
            }
            IndexAnimation = indexAnimation;
        }
        TimesPlay = timesPlay;
        _frame = frameInitial < 0 ? 0f : frameInitial;
        if (rateSpeed != 0f)
        {
            RateSpeed = rateSpeed;
        }
        _timesPlayed = 0;
        _paused = false;
        _playing = true;
        return true;
    }

    // The ID of the part with this name, or -1.
    public int IDGetParts(string nameParts)
    {
        var parts = DataAnimation != null ? DataAnimation.ListDataParts : null;
        if (parts == null)
        {
            return -1;
        }
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].Name == nameParts)
            {
                return parts[i].ID;
            }
        }
        return -1;
    }

    // The control of a part: its GameObject is the child of this root named as the part.
    public Library_SpriteStudio.Control.Parts ControlGetParts(int idParts)
    {
        var parts = DataAnimation != null ? DataAnimation.ListDataParts : null;
        if (parts == null)
        {
            return null;
        }
        foreach (var data in parts)
        {
            if (data.ID != idParts)
            {
                continue;
            }
            foreach (var child in GetComponentsInChildren<Transform>(true))
            {
                if (child.name == data.Name)
                {
                    return new Library_SpriteStudio.Control.Parts(child.gameObject);
                }
            }
            return new Library_SpriteStudio.Control.Parts(null);
        }
        return null;
    }

    public bool AnimationStop()
    {
        _playing = false;
        return true;
    }

    public bool AnimationPause(bool flagSwitch)
    {
        _paused = flagSwitch;
        return true;
    }

    public bool AnimationCheckPlay()
    {
        return _playing;
    }

    public bool AnimationCheckPause()
    {
        return _paused;
    }

    private void Update()
    {
        if (!_playing || _paused)
        {
            return;
        }
        var animation = CurrentAnimation();
        int countFrame = animation != null ? Mathf.Max(1, animation.CountFrame) : 1;
        int fps = animation != null ? Mathf.Max(1, animation.FramePerSecond) : 60;
        _frame += Time.deltaTime * fps * RateSpeed;
        while (_frame >= countFrame)
        {
            _frame -= countFrame;
            _timesPlayed++;
            if (TimesPlay > 0 && _timesPlayed >= TimesPlay)
            {
                _frame = countFrame - 1;
                _playing = false;
                ReportPlayEnd();
                return;
            }
        }
    }

    private Library_SpriteStudio.Data.Animation CurrentAnimation()
    {
        var data = DataAnimation != null ? DataAnimation.ListDataAnimation : null;
        return data != null && IndexAnimation >= 0 && IndexAnimation < data.Length ? data[IndexAnimation] : null;
    }

    // A callback that returns false has the controlled object (or this one) destroyed, as
    // SpriteStudio does for a finished one-shot instance; with no callback the root just stops.
    private void ReportPlayEnd()
    {
        var control = InstanceGameObjectControl;
        bool keep = FunctionPlayEnd != null && FunctionPlayEnd(this, control);
        if (!keep && FunctionPlayEnd != null)
        {
            Destroy(control != null ? control : gameObject);
        }
    }
}

/*
 * Hooks the command parser so rows with ID "SimpleMovieTex" become AdvCommandSimpleMovieTex
 * commands, given the shared movie objects and zoom-in and zoom-out images, and tracks them in a
 * list. Update forwards to each ready command. CloseMovieTextureAll hides the scale button, stops
 * ready commands and clears their slots. onClickScaleButton forwards scale clicks to every
 * remaining command.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Utage
{
  public class CustomCommandSimpleMovieTex : AdvCustomCommandManager
  {
    /// <summary>
    /// Cleared slots are set to null rather than removed, so the list never shrinks and every loop
    /// must skip nulls.
    /// </summary>
    private System.Collections.ArrayList mCommandObj = new System.Collections.ArrayList();
    [SerializeField]
    private CustomCommandSimpleMovieObjects _simpleMovieObjects;
    [SerializeField]
    private Image _zoomInImage;
    [SerializeField]
    private Image _zoomOutImage;

    public CustomCommandSimpleMovieObjects SimpleMovieObjects
    {
      get
      {
        return this._simpleMovieObjects;
      }
    }

    public CustomCommandSimpleMovieTex()
    {
    }

    public override void OnBootInit()
    {
      AdvCommandParser.OnCreateCustomCommandFromID += new AdvCommandParser.CreateCustomCommandFromID(this.CreateCustomCommand);
    }

    public override void OnClear()
    {
    }

    public void CreateCustomCommand(string id, StringGridRow row, AdvSettingDataManager dataManager, ref AdvCommand command)
    {
      if (!(id == "SimpleMovieTex"))
        return;
      command = new AdvCommandSimpleMovieTex(row, this.SimpleMovieObjects, this._zoomInImage, this._zoomOutImage);
      this.mCommandObj.Add((AdvCommandSimpleMovieTex) command);
    }

    public override void Update()
    {
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        if (this.mCommandObj[index] != null && ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).isReady)
          ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).Update();
      }
    }

    public void CloseMovieTextureAll()
    {
      // Hidden before the loop, even when no command is ready.
      this.SimpleMovieObjects.ScaleButton.SetActive(false);
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        if (this.mCommandObj[index] != null && ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).isReady)
        {
          ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).MoviePlay = false;
          // Only ready commands are nulled. A not-ready one stays listed and still receives scale
          // clicks.
          this.mCommandObj[index] = null;
        }
      }
    }

    public void onClickScaleButton()
    {
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        // This loop ignores isReady, so scale toggles also reach commands that are not yet ready.
        if (this.mCommandObj[index] != null)
        {
          ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).onClickScaleButton();
          ((AdvCommandSimpleMovieTex) this.mCommandObj[index]).SwitchDefaultScaleFlag();
        }
      }
    }
  }
}

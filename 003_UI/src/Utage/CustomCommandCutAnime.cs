/*
 * Hooks the command parser so rows with ID "CutAnime" become AdvCommandCutAnime commands, each
 * given the shared movie objects and skip display and button. Every created command is kept in a
 * list. Update, DispSkipButton and CloseMovieTextureAll then forward to each listed command whose
 * isReady is true, skipping null or not-ready entries. OnBootInit must run before parsing, or no
 * command is created.
 */
namespace Utage
{
  public class CustomCommandCutAnime : AdvCustomCommandManager
  {
    /// <summary>
    /// Entries are never removed here, so the list grows with each parsed CutAnime row.
    /// </summary>
    private System.Collections.ArrayList mCommandObj = new System.Collections.ArrayList();
    [UnityEngine.SerializeField]
    private CustomCommandSimpleMovieObjects _simpleMovieObjects;
    public UnityEngine.GameObject mSkipDisp;
    public UnityEngine.GameObject mSkipButton;

    public CustomCommandCutAnime()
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
      // Any other ID returns with command left untouched for other handlers on the event.
      if (!(id == "CutAnime"))
        return;
      command = new AdvCommandCutAnime(row, this._simpleMovieObjects, this.mSkipDisp, this.mSkipButton);
      this.mCommandObj.Add((AdvCommandCutAnime) command);
    }

    public override void Update()
    {
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        if (this.mCommandObj[index] != null && ((AdvCommandCutAnime) this.mCommandObj[index]).isReady)
          ((AdvCommandCutAnime) this.mCommandObj[index]).Update();
      }
    }

    public void DispSkipButton()
    {
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        if (this.mCommandObj[index] != null && ((AdvCommandCutAnime) this.mCommandObj[index]).isReady)
          ((AdvCommandCutAnime) this.mCommandObj[index]).DispSkipButton();
      }
    }

    public void CloseMovieTextureAll()
    {
      for (int index = 0; index < this.mCommandObj.Count; ++index)
      {
        if (this.mCommandObj[index] != null && ((AdvCommandCutAnime) this.mCommandObj[index]).isReady)
          ((AdvCommandCutAnime) this.mCommandObj[index]).MoviePlay = false;
      }
    }
  }
}

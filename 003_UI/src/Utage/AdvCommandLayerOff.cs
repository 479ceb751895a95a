/*
 * Fades out every object on one named layer. The name is checked against the layer settings when
 * parsed and against the graphic manager when run.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Utage
{
  internal class AdvCommandLayerOff : AdvCommand
  {
    string name;
    float fadeTime;

    public AdvCommandLayerOff(StringGridRow row, AdvSettingDataManager dataManager)
      : base(row)
    {
      this.name = ParseCell<string>(AdvColumnName.Arg1);
      // An unknown name only logs an error. The command is still built and will log again when
      // run.
      if (!dataManager.LayerSetting.Contains(name))
      {
        Debug.LogError(row.ToErrorString("Not found " + name + " Please input Layer name"));
      }
      // Defaults to 0.2 seconds, and unlike the character command it is not passed through
      // ToSkippedTime.
      this.fadeTime = ParseCellOptional<float>(AdvColumnName.Arg6, 0.2f);
    }

    public override void DoCommand(AdvEngine engine)
    {
      AdvGraphicLayer layer = engine.GraphicManager.FindLayer(name);
      if (layer != null)
      {
        layer.FadeOutAll(this.fadeTime);
      }
      else
      {
        Debug.LogError("Not found " + name + " Please input Layer name");
      }
    }
  }
}

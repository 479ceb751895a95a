/*
 * Resets the canvas RectTransform of one named layer. The name is checked against the layer
 * settings when parsed and against the graphic manager when run.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Utage
{
  internal class AdvCommandLayerReset : AdvCommand
  {
    string name;

    public AdvCommandLayerReset(StringGridRow row, AdvSettingDataManager dataManager)
      : base(row)
    {
      this.name = ParseCell<string>(AdvColumnName.Arg1);
      // An unknown name is only logged, so the row still yields a command that logs again at run
      // time.
      if (!dataManager.LayerSetting.Contains(name))
      {
        Debug.LogError(row.ToErrorString("Not found " + name + " Please input Layer name"));
      }
    }

    public override void DoCommand(AdvEngine engine)
    {
      AdvGraphicLayer layer = engine.GraphicManager.FindLayer(name);
      if (layer != null)
      {
        layer.ResetCanvasRectTransform();
      }
      else
      {
        Debug.LogError("Not found " + name + " Please input Layer name");
      }
    }
  }
}

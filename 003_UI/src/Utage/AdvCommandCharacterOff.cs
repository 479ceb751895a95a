/*
 * Fades out characters when run. An empty Arg1 fades every character layer. Otherwise the name is
 * tried first as an object name and then as a layer name.
 */
using UnityEngine;

namespace Utage {
    /// <summary>
    /// Chara event
    /// </summary>
    internal class AdvCommandCharacterOff : AdvCommand
    {
        string name;
        float time;

        public AdvCommandCharacterOff(StringGridRow row)
            : base(row)
        {
            this.name = ParseCellOptional<string>(AdvColumnName.Arg1, string.Empty);
            // Arg6 defaults to 0.2 seconds of fade, and an empty Arg1 selects all characters.
            this.time = ParseCellOptional<float>(AdvColumnName.Arg6, 0.2f);
        }

        public override void DoCommand(AdvEngine engine)
        {
            float time = engine.Page.ToSkippedTime(this.time);

            AdvGraphicGroup charaManager = engine.GraphicManager.CharacterManager;

            if (string.IsNullOrEmpty(name))
            {
                charaManager.FadeOutAll(time);
            }
            else
            {
                // An object match fades only that object. Failing that, a layer match fades the
                // whole layer. If neither matches, nothing happens and no error is logged.
                AdvGraphicLayer layer = charaManager.FindLayerFromObjectName(name);
                if (layer!=null)
                {
                    layer.FadeOut(name, time);
                }
                else
                {
                    layer = charaManager.FindLayer(name);
                    if (layer != null)
                    {
                        layer.FadeOutAll(time);
                    }
                }
            }
        }
    }

}

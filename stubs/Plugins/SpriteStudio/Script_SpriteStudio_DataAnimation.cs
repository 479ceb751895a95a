// Stand-in for the SpriteStudio renderer's animation data asset, compiled into the game's assembly.
using UnityEngine;

public class Script_SpriteStudio_DataAnimation : ScriptableObject
{
    public Library_SpriteStudio.Data.Animation[] ListDataAnimation = new Library_SpriteStudio.Data.Animation[0];
    public Library_SpriteStudio.Data.Parts[] ListDataParts = new Library_SpriteStudio.Data.Parts[0];
}

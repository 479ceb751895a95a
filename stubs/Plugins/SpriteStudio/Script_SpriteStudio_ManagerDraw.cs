// Stand-in for the SpriteStudio renderer's draw manager, compiled into the game's assembly. Nothing
// is drawn here; roots only refer to it.
using UnityEngine;

public class Script_SpriteStudio_ManagerDraw : MonoBehaviour
{
}

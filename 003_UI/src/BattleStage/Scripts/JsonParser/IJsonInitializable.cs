/*
 * Contract for objects that fill themselves from a SimpleJSON JSONNode.
 */
using SimpleJSON;

namespace BattleStage.Scripts.JsonParser
{
    public interface IJsonInitializable
    {
        void Initialize(JSONNode node);
    }
}

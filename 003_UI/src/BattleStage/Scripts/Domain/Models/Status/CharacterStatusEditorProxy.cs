/*
 * Declares a class in the status namespace with no members.
 */
namespace BattleStage.Scripts.Domain.Models.Status
{
    public class CharacterStatusEditorProxy
    {
    }
}

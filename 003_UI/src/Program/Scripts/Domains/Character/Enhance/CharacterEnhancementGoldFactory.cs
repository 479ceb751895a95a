/*
 * Builds a CharacterEnhancementGold from an EnhancementGoldTable protobuf message.
 */
using App.Models;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class CharacterEnhancementGoldFactory
    {
        public CharacterEnhancementGoldFactory()
        {
        }

        public static CharacterEnhancementGold Make(EnhancementGoldTable protobuf)
        {
            // Both protobuf fields are narrowed to int by casts.
            return new CharacterEnhancementGold((int)protobuf.grade, (int)protobuf.consumeGold);
        }

    }
}

/*
 * Result of one enhancement: the updated character detail, the result state and the experience
 * value. DoEnhance reads CharacterDetail to pick the next stage.
 */
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class EnhanceResponse
    {
        public EnhanceResponse(CharacterDetail characterDetail, EnhanceResultState result, long experience)
        {
            CharacterDetail = characterDetail;
            Result = result;
            Experience = experience;
        }

        public CharacterDetail CharacterDetail { get; }
        public EnhanceResultState Result { get; }
        public long Experience { get; }

    }
}

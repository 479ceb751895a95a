/*
 * Converts a character-library DTO into a CharacterLibraryContent by turning each acquisition into
 * a character master plus an acquisition time. The masters come from a CharacterMasterFactory
 * handed in through the constructor, and GetInstance builds one shared instance on first use,
 * wired to CharacterMasterFactory.GetInstance().
 */
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Unit.Character.Master;
using Program.Scripts.Utils;
using System;
using System.Linq;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.Library.Character
{
    public class CharacterLibraryContentFactory
    {
        /// <summary>
        /// Shared instance, created by the first GetInstance call and returned unchanged by every
        /// later call.
        /// </summary>
        static CharacterLibraryContentFactory _instance;

        readonly CharacterMasterFactory _characterMasterFactory;

        public CharacterLibraryContentFactory(CharacterMasterFactory characterMasterFactory)
        {
            _characterMasterFactory = characterMasterFactory;
        }

        public static CharacterLibraryContentFactory GetInstance()
        {
            if (_instance != null) return _instance;
            _instance = new CharacterLibraryContentFactory(
                characterMasterFactory: CharacterMasterFactory.GetInstance()
            );
            return _instance;
        }

        public CharacterLibraryContent Make(App.Models.CharacterLibraryContent dto)
        {
            // The group is read from the first converted acquisition below, so an empty list is
            // rejected with InvalidOperationException before any conversion.
            if (dto.characterAcquisitions.IsEmpty()) throw new InvalidOperationException("キャラクターの獲得状況が空です");
            var characterAcquisitions = dto
                .characterAcquisitions
                .Select((chracterAcquisition) =>
                    {
                        var acquiredAt = new AcquiredAt((DateTime)new UnixTime(chracterAcquisition.acquiredAt));
                        var unitMaster = _characterMasterFactory.Make(chracterAcquisition.character);
                        return new CharacterAcquisition(unitMaster, acquiredAt);
                    }
                )
                .ToList();

            // Only element 0 decides the group for the whole content.
            return new CharacterLibraryContent(
                characterAcquisitions[0].Character.Group,
                characterAcquisitions
            );
        }
    }
}

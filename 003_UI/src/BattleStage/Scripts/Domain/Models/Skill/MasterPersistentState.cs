/*
 * Holds the fixed settings of a persistent state: the expirators that end it, the tags and
 * condition used to judge duplicates, and flags for party-wide, immortal, hidden and owner-synced
 * states.
 */
using System.Collections.Generic;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class MasterPersistentState : IDebugDescriptable
    {
        [Show]
        public List<IPersistentStateExpirator> Expirators { get; private set; }

        /// <summary>
        /// When this is empty, or DuplicateCondition is null, duplication is left Undecidable and
        /// no earlier state is replaced.
        /// </summary>
        [Show]
        public StringTagCollection DuplicationTags { get; private set; }

        [Show]
        public IDuplicateCondition DuplicateCondition { get; private set; }

        /// <summary>
        /// True makes the effect a party status: it is added to and deleted from the party's state
        /// list rather than a unit's.
        /// </summary>
        [Show]
        public bool PartyState { get; private set; }

        [Show]
        public bool Immortal { get; private set; }

        [Show]
        public bool Hidden { get; private set; }

        [Show]
        public bool SyncToOwnerExistence { get; private set; }

        public MasterPersistentState(ExtraStateStaticInfo info, IEnumerable<IPersistentStateExpirator> expirators, StringTagCollection duplicationTags, IDuplicateCondition duplicateCondition, bool partyState = false, bool syncOwnerExist = false, bool immortal = false, bool hidden = false)
        {
            // The expirators are copied into a new list, so changing the source sequence
            // afterwards leaves this state's list unchanged.
            Expirators = new List<IPersistentStateExpirator>(expirators);
            DuplicationTags = duplicationTags;
            DuplicateCondition = duplicateCondition;
            PartyState = partyState;
            SyncToOwnerExistence = syncOwnerExist;
            Immortal = immortal;
            Hidden = hidden;
        }

        #region exclude

        //ECで名前を使うのにスキル側から頑張って引くと面倒だったので
        public string NameForDebug { get { return "<N/A>"; } }
        public string DebugDescription { get { return ToString(); } }
        #endregion
    }
}

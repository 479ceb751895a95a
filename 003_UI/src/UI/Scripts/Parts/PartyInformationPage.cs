/*
 * Five page identifiers, numbered in order from QUEST_MAIN = 0 to ABOUT = 4.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts {

    public enum PartyInformationPage {

        QUEST_MAIN,
        ARENA_MAIN,
        UNIT_ORGANIZE,
        INFORMATION,
        ABOUT,

    }
}

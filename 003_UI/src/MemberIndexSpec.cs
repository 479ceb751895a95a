/// <summary>
/// A battle slot: player slots 0 to 5, enemy slots 6 to 11; the sixth slot of each side is the
/// reserve.
/// </summary>
public enum MemberIndexSpec
{
    PLAYER_UNIT_1 = 0,
    PLAYER_UNIT_2 = 1,
    PLAYER_UNIT_3 = 2,
    PLAYER_UNIT_4 = 3,
    PLAYER_UNIT_5 = 4,
    PLAYER_UNIT_6 = 5,
    ENEMY_UNIT_1 = 6,
    ENEMY_UNIT_2 = 7,
    ENEMY_UNIT_3 = 8,
    ENEMY_UNIT_4 = 9,
    ENEMY_UNIT_5 = 10,
    ENEMY_UNIT_6 = 11
}

/// <summary>
/// Maps MemberIndexSpec values to side and slot: 6 to 11 count as enemy, and the party index
/// subtracts 6 from values of 6 or more.
/// </summary>
public static class MemberIndexSpecExtention
{
    public static int ToPartyIndex(this MemberIndexSpec source)
    {
        // For example 8 gives 2, and 3 stays 3.
        if ((int)source >= 6) { return (int)source - 6; }
        return (int)source;
    }

    public static bool IsEnemy(this MemberIndexSpec source)
    {
        return 6 <= (int)source && 11 >= (int)source;
    }

    public static bool IsLeaderIndex(this MemberIndexSpec source)
    {
        return MemberIndexSpec.PLAYER_UNIT_1 == source || MemberIndexSpec.ENEMY_UNIT_1 == source;
    }

    public static bool IsReserveIndex(this MemberIndexSpec source)
    {
        return MemberIndexSpec.PLAYER_UNIT_6 == source || MemberIndexSpec.ENEMY_UNIT_6 == source;
    }
}

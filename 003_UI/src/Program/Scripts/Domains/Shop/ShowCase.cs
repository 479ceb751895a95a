/*
 * Static holder of int constants 1 to 8 in three groups. Const values are compiled into callers,
 * so changing one requires recompiling the code that uses them.
 */
namespace Program.Scripts.Domains.Shop
{
    public static class ShowCase
    {
        //主な決済通貨の購入用アイテムID一覧

        public const int MAIN_CURRENCY_ID = 1;
        public const int MAIN_CURRENCY_GOLD_ID = 2;
        public const int MAIN_CURRENCY_ITEM_ID = 3;
        public const int PAID_CURRENCY_PURCHASE_ID = 4;

        //召喚券購入用アイテムID一覧
        public const int SUB_CURRENCY_TICKET_ID = 5;
        public const int SUB_CURRENCY_ITEM_ID = 6;

        //アリーナ・コイン購入用アイテムID一覧
        public const int ARENA_COIN_TICKET_ID = 7;
        public const int ARENA_COIN_ITEM_ID = 8;
    }
}

// Stand-in for the game's server: every route the client's Http classes and repositories call, by area.
namespace GameServer
{
    public static class Handlers
    {
        public static void AddAll(Router router)
        {
            AuthHandlers.Add(router);
            UserHandlers.Add(router);
            MissionHandlers.Add(router);
            SocialHandlers.Add(router);
            GuildEntryHandlers.Add(router);
            UnitHandlers.Add(router);
            QuestHandlers.Add(router);
            EventHandlers.Add(router);
            ShopHandlers.Add(router);
        }
    }
}

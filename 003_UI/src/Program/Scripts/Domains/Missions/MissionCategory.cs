namespace Program.Scripts.Domains.Missions
{
        public enum MissionCategory
        {
            /// <summary>
            /// デイリーミッション
            /// </summary>
            Daily = 0,
            /// <summary>
            /// ウィークリーミッション
            /// </summary>
            Weekly = 1,
            /// <summary>
            /// イベントミッション
            /// </summary>
            Event = 2, 
            /// <summary>
            /// 累計ミッション
            /// </summary>
            Accumulation = 3, 
            /// <summary>
            /// 初心者ミッション
            /// </summary>
            Beginner = 4,
        }
}

/*
 * A mission pairs its ID and icon resource with a detail object, and maps the detail's mission
 * type to the category used for grouping. Dirty is a public, writable flag that starts false.
 */
namespace Program.Scripts.Domains.Missions
{
    /// <summary>
    /// ミッションドメインロジック
    /// </summary>
    public class Mission
    {
        /// <summary>
        /// ミッションID
        /// </summary>
        public ID ID { get; }

        /// <summary>
        /// ミッションアイコンのリソースID
        /// </summary>
        public string IconID { get; }

        /// <summary>
        /// ミッション詳細
        /// </summary>
        public MissionDetail MissionDetail { get; }

        /// <summary>
        /// 更新されたかどうかのダーティーフラグ
        /// </summary>
        public bool Dirty;

        public Mission(ID id, string iconID, MissionDetail missionDetail)
        {
            ID = id;
            IconID = iconID;
            MissionDetail = missionDetail;
            // New missions start clean; other code may set the public Dirty field.
            Dirty = false;
        }

        /// <summary>
        /// ミッションカテゴリーの取得
        /// </summary>
        public MissionCategory GetMissionCategory()
        {
            // EventDaily maps to Event and CumulativeEvent maps to Accumulation. Any type not
            // listed here falls back to Daily.
            switch (MissionDetail.MissionType)
            {
                case MissionType.Daily:
                    return MissionCategory.Daily;
                case MissionType.Weekly:
                    return MissionCategory.Weekly;
                case MissionType.EventDaily:
                    return MissionCategory.Event;
                case MissionType.CumulativeEvent:
                    return MissionCategory.Accumulation;
                case MissionType.Beginner:
                    return MissionCategory.Beginner;
                default:
                    return MissionCategory.Daily;
            }
        }
    }
}

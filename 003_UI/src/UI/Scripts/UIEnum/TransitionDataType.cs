/*
 * Transition targets numbered 1 to 7, so default(TransitionDataType), which is 0, is not a named
 * member. Each Display name is a key with underscores, such as Event_Limited_Quest for
 * EventLimitedQuest.
 */
using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    public enum TransitionDataType {

        //ガチャ
        [Display(Name = "Gacha")]
        Gacha = 1,

        //イベント画面
        [Display(Name = "Event_Top")]
        EventTop = 2,

        //ショップ画面
        [Display(Name = "Shop")]
        Shop = 3,

        //お知らせ
        [Display(Name = "Notice")]
        Notice = 4,

        //イベントミッション
        [Display(Name = "Event_Mission")]
        EventMission = 5,

        //イベントクエスト
        [Display(Name = "Event_Quest")]
        EventQuest = 6,

        //限定クエストタイプ（イベント内）
        [Display(Name = "Event_Limited_Quest")]
        EventLimitedQuest = 7,
    }
}

/*
 * Holds a game user's profile data for the UI: id, guild, rank, experience progress, AP/BP models,
 * possession limits and icon flags. The two constructors fill different subsets of members. The
 * raw-value constructor sets name and last login but leaves StandardUserData, ShopInfomationData
 * and PartnerChara null and both icon flags false. The UserInformation constructor leaves Name
 * null and LastLoginAt at default(DateTime). Both derive NeedExp as NeedExpAll minus Exp. Nothing
 * can be changed after construction.
 */
using System;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ゲームユーザー
    /// <para>ゲームに必要なユーザー情報を格納する。</para>
    /// </summary>
    public class GameUser
    {
        private IGuild _guild;
        private readonly uint _guildID;
        private readonly ID _id;
        private readonly string _name;
        private readonly string _icon;
        private readonly int _rank;
        private readonly BPModel _bp;
        private readonly APModel _ap;
        private readonly DateTime _lastLoginAt;

        /// <summary>
        /// ゲームユーザーのコンストラクタ
        /// </summary>
        /// <param name="id">ゲームユーザーID</param>
        /// <param name="guildID">ギルドID</param>
        /// <param name="name">ゲームユーザー名</param>
        /// <param name="icon">ゲームユーザーアイコン</param>
        /// <param name="rank">ランク</param>
        /// <param name="exp">取得済み経験値</param>
        /// <param name="needExpAll">必要経験値の総数</param>
        /// <param name="ap">消費AP</param>
        /// <param name="bp">消費BP</param>
        /// <param name="lastLoginAt">最終ログイン日</param>
        /// <param name="maxPossessionGroup">保存確認の値</param>
        /// <param name="maxLevel">最大レベル</param>
        public GameUser(
            int id,
            uint guildID,
            string name,
            string icon,
            int rank,
            int exp,
            int needExpAll,
            APModel ap,
            BPModel bp,
            DateTime lastLoginAt,
            MaxPossessionGroup maxPossessionGroup,
            int maxLevel)
        {
            // Wraps the raw int in this namespace's ID value object.
            this._id = new ID(id);
            this._guildID = guildID;
            this._name = name;
            this._icon = icon;
            this._rank = rank;
            this.Exp = exp;
            // Remaining experience to the next level. For example, needExpAll 1500 and exp 1200
            // give 300. There is no clamping, so an exp above needExpAll gives a negative value.
            this.NeedExp = needExpAll - exp;
            this.NeedExpAll = needExpAll;
            this._ap = ap;
            this._bp = bp;
            this._lastLoginAt = lastLoginAt;
            this.MaxPossessionGroup = maxPossessionGroup;
            this.MaxLevel = maxLevel;
        }

        /// <summary>
        /// ゲームユーザーのコンストラクタ
        /// </summary>
        /// <param name="userData">ユーザー情報</param>
        /// <param name="shopInfomationData">ショップ情報</param>
        /// <param name="bp">BPモデル</param>
        /// <param name="ap">APモデル</param>
        /// <param name="maxLevel">最大レベル</param>
        /// <param name="exp">現在の経験値</param>
        /// <param name="needExpAll">レベルアップで必要な経験値の総数</param>
        /// <param name="maxPossessionGroup">保存確認の値</param>
        /// <param name="isNewUserIcon">未閲覧フラグ</param>
        /// <param name="isNewSpecialIcon">未閲覧フラグ</param>
        /// <param name="icon">ゲームユーザーアイコン</param>
        /// <param name="partnerChara">パートナータイトル</param>
        public GameUser(
            UserInformation userData,
            UserShopInfomation shopInfomationData,
            BPModel bp,
            APModel ap,
            int maxLevel,
            int exp,
            int needExpAll,
            CharacterDetail partnerChara,
            MaxPossessionGroup maxPossessionGroup,
            bool isNewUserIcon,
            bool isNewSpecialIcon,
            string icon
        )
        {
            // Id, rank and guild come from userData, while experience, AP, BP and icon come from
            // the separate parameters.
            _id = userData.UserBasicInformation.UserID;
            _bp = bp;
            _ap = ap;
            _rank = userData.UserBasicInformation.Rank;
            // Explicit conversion to uint. In an unchecked context a negative value wraps around,
            // so -1 becomes 4294967295.
            _guildID = (uint)userData.UserBasicInformation.GuildID;
            this.StandardUserData = userData;
            this.ShopInfomationData = shopInfomationData;
            this.MaxLevel = maxLevel;
            this.Exp = exp;
            this.NeedExpAll = needExpAll;
            // Computed from the properties just assigned, so Exp and NeedExpAll must be set before
            // this line.
            this.NeedExp = this.NeedExpAll - this.Exp;
            this.PartnerChara = partnerChara;
            this.MaxPossessionGroup = maxPossessionGroup;
            this.ExistsNewUserIcon = isNewUserIcon;
            this.ExistsNewSpecialUserIcon = isNewSpecialIcon;
            // The icon comes from the parameter, not from userData.
            this._icon = icon;
        }

        /// <summary>
        /// ゲームユーザーIDを返す
        /// </summary>
        public ID ID { get { return this._id; } }

        /// <summary>
        /// ゲームユーザー名を返す
        /// </summary>
        public string Name { get { return this._name; } }

        /// <summary>
        /// ゲームユーザーアイコンを返す
        /// </summary>
        public string Icon { get { return this._icon; } }

        /// <summary>
        /// ユーザーランクを返す
        /// </summary>
        public int Rank { get { return this._rank; } }

        /// <summary>
        /// 消費APモデルを返す
        /// </summary>
        public APModel AP { get { return this._ap; } }

        /// <summary>
        /// 最終ログイン日を返す
        /// </summary>
        public DateTime LastLoginAt { get { return this._lastLoginAt; } }

        /// <summary>
        /// ギルドIDを返す
        /// </summary>
        public uint GuildID { get { return this._guildID; } }

        /// <summary>
        /// ユーザー基本情報
        /// </summary>
        public UserInformation StandardUserData { get; }

        /// <summary>
        /// ショップ情報
        /// </summary>
        public UserShopInfomation ShopInfomationData { get; }
        
        /// <summary>
        /// 現在の経験値
        /// </summary>
        public int Exp { get; }

        /// <summary>
        /// 最大レベル
        /// </summary>
        public int MaxLevel { get; }

        /// <summary>
        /// レベルアップに必要な経験値
        /// </summary>
        public int NeedExp { get; }

        /// <summary>
        /// レベルアップに必要な経験値の総数
        /// </summary>
        public int NeedExpAll { get; }

        /// <summary>
        /// ユーザーアイコン未閲覧フラグ
        /// </summary>
        public bool ExistsNewUserIcon { get; }

        /// <summary>
        /// 特別ユーザーアイコン未閲覧フラグ
        /// </summary>
        public bool ExistsNewSpecialUserIcon { get; }
        
        /// <summary>
        /// パートナータイトル
        /// </summary>
        public CharacterDetail PartnerChara { get; }
        
        /// <summary>
        /// 保存上限
        /// </summary>
        public MaxPossessionGroup MaxPossessionGroup { get; }
    }
}

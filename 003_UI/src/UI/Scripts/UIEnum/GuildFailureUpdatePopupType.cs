using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルド失敗時アップデート用ポップアップタイプ
    /// </summary>
    public enum GuildFailureUpdatePopupType {

        /// <summary>
        /// 警告 : Guildに警告ワードが含まれていた
        /// </summary>
        [Display(Name = "不適切なワードが含まれているため")]
        WarningName,

        /// <summary>
        /// 同名 : Guild名の同名ギルドが存在した
        /// </summary>
        [Display(Name = "結成しようとしたギルド名のギルドが既に存在するため")]
        AlreadyName
    }
}

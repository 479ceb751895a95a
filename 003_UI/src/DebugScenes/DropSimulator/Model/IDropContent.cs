namespace DebugScenes.DropSimulator.Model
{
    /// <summary>
    /// ドロップ内容を表すモデルのインターフェイス
    /// </summary>
    public interface IDropContent
    {
        /// <summary>
        /// モデルごとにユニークな文字列
        /// </summary>
        string Unique { get; }
        /// <summary>
        /// ドロップコンテンツの種類を表すEnum（ContetntType）
        /// </summary>
        ContetntType ContentType { get; }
        /// <summary>
        /// ContetntTypeが表すContetntTypeに依存するID
        /// </summary>
        int ContentID { get; }
        /// <summary>
        /// ドロップ数
        /// </summary>
        int Count { get; }
        /// <summary>
        /// ドロップ率
        /// </summary>
        float DropRate { get; }
    }
}

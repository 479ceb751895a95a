
namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// 最大所持数情報
    /// </summary>
    public class MaxPossessionGroup
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="character">最大所持キャラ数</param>
        /// <param name="equipment">最大装備数</param>
        /// <param name="item">最大所持アイテム数</param>
        public MaxPossessionGroup(int character, int equipment, int item)
        {
            // The three limits are stored as given, with no range check, so zero or negative
            // values pass through unchanged.
            this.Character = character;
            this.Equipment = equipment;
            this.Item = item;
        }
        /// <summary>最大所持キャラ数</summary>
        public int Character { get; private set; }
        /// <summary>最大装備数</summary>
        public int Equipment { get; private set; }
        /// <summary>最大所持アイテム数</summary>
        public int Item { get;  }

        /// <summary>
        /// 最大所持キャラ数を更新
        /// </summary>
        /// <param name="characterCapacity">最大所持キャラ数</param>
        public void UpdateMaxPossessionCharacter(int characterCapacity)
        {
            // Overwrites the limit outright; the value is not compared with the current one or
            // with any possessions.
            this.Character = characterCapacity;
        }
        /// <summary>
        /// 最大装備数を更新
        /// </summary>
        /// <param name="equipmentCapacity">最大装備数</param>
        public void UpdateMaxPossessionEquipment(int equipmentCapacity)
        {
            this.Equipment = equipmentCapacity;
        }
    }
}

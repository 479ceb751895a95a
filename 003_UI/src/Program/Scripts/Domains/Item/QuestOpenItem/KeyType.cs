/*
 * Quest key kinds; None is 0, so a default value means no key.
 */
namespace Program.Scripts.Domains.Item.QuestOpenItem
{
    public enum KeyType
    {
        None = 0,
        Normal = 1,     //Nクエスト開放のための鍵
        Extra = 2,      //Exクエスト開放のための鍵
    }
}

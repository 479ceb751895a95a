/*
 * Each grade's value is its number (Grade3 = 3), unlike GradeFilter, where Grade3 is the bit value
 * 4.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 選択中ボタンの表示に使用
    /// 装備とキャラ使用
    /// </summary>
    public enum SortFilterGradeType {
        Grade1 = 1,
        Grade2  = 2,
        Grade3 = 3,
        Grade4 =  4,
        Grade5 = 5
    }
}

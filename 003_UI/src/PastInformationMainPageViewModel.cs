/*
 * Holds the information title view models for the past-information page. The constructor keeps the
 * caller's list itself, so later changes to that list show through TitleViewModelList.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Infomation;

/// <summary>
/// お知らせのビューモデル
/// </summary>
public class PastInformationMainPageViewModel : IPastInformationMainPageViewModel
{
    /// <summary>
    /// お知らせタイトルのリスト
    /// </summary>
    public List<IInformationTitleViewModel> TitleViewModelList { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="titleViewModelList">お知らせタイトルのリスト</param>
    public PastInformationMainPageViewModel(List<IInformationTitleViewModel> titleViewModelList)
    {
        TitleViewModelList = titleViewModelList;
    }
}

/*
 * Comparison outcomes held as ints: Before is 1, After is -1 and Same is 0.
 */
namespace UI.Scripts.PageViewModels.Guild.SortComparer
{
    public enum CompareResult
    {
        Before = 1,
        After = -1,
        Same = 0,
    }
}

/*
 * Read-only chapter view: card resource ID, synopsis, int number, title and ID.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public interface IChapter
    {
        string CardResourceId { get; }
        string Synopsis { get; }
        int Number { get; }
        string Title { get; }
        ID ID { get; }
    }
}

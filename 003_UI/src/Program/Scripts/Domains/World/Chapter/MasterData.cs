/*
 * Immutable header data shared by Chapter and ListableChapter: id, title, number, synopsis and
 * card resource id. Both classes expose these through pass-through properties instead of keeping
 * their own copies.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public class MasterData
    {
        public MasterData(ID id, string title, int number, string synapsis, string resourceId = "")
        {
             this.ID = id;
             this.Title = title;
             Number = number;
             Synapsis = synapsis;
             ResourceID = resourceId;
        }

         public ID ID { get; private set; }
         public string Title { get; private set; }
         public int Number { get; private set; }
         public string Synapsis { get; private set; }
         public string ResourceID { get; private set; }
    }
}

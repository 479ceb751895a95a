/*
 * Int value object identifying a present; SelectedTickets is tagged with one.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.SelectedTicket
{
    public class PresentID : IntValueObject
    {
        public PresentID(int id) : base(id)
        {
        }
    }
}

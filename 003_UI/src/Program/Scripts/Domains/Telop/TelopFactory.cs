/*
 * Converts a telop model into the domain Telop by copying only its message.
 */
using App.Models;
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Telop
{
    public class TelopFactory
    {
        public Telop Make(App.Models.Telop model)
        {
            return new Telop(model.message);
        }
    }
}

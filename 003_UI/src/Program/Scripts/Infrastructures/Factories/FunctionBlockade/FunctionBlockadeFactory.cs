/*
 * Builds FunctionBlockadeInfo from a JSON string through a static Make; all parsing is left to
 * FunctionBlockadeInfo.CreateFromJSON.
 */
using Program.Scripts.Domains.FunctionBlockade;


namespace Program.Scripts.Infrastructures.Factories.FunctionBlockade
{
    public class FunctionBlockadeFactory
    {
        public FunctionBlockadeFactory()
        {
        }

        public static FunctionBlockadeInfo Make(string jsonString)
        {
            return Domains.FunctionBlockade.FunctionBlockadeInfo.CreateFromJSON(jsonString);
        }
    }
}

using System.Text;
using Assets.Program.Scripts.Utils;
using Xunit;

namespace Game.Tests.Battle
{
    [Collection("engine loop")]
    public class IndentedStringBuilderTests
    {
        [Fact]
        public void ChildLinesGoIntoTheParentOneLevelDeeper()
        {
            // The battle dumps nest their parts this way; a trailing line break adds no empty line.
            var parent = new StringBuilder("Hits:\n");
            using (var child = new IndentedStringBuilder(parent))
            {
                child.Builder.AppendLine("000. 120");
                child.Builder.Append("001. 80");
            }

            Assert.Equal("Hits:\n    000. 120\n    001. 80\n", parent.ToString().Replace("\r\n", "\n"));
        }
    }
}

/*
 * Checks that a Credential written with Helper.WriteSerializableObjectToFile reads back with the
 * same id and password, and that reading a file that doesn't exist returns null.
 */
using System.IO;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Utils;
using Xunit;

namespace Game.Tests.Program
{
    // The signed-up user's credential is kept in a file between launches.
    [Collection("engine loop")]
    public class HelperTests
    {
        [Fact]
        public void ACredentialWrittenToAFileIsReadBackWithItsIdAndPassword()
        {
            // Random name in the temp folder keeps runs from sharing a file.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                Helper.WriteSerializableObjectToFile(path, new Credential(new ID(42), new Password("ABC123XYZ0")));

                var read = Assert.IsType<Credential>(Helper.ReadSerializableObjectFromFile(path));

                Assert.Equal(42, read.Id.ToInt());
                Assert.Equal("ABC123XYZ0", read.Password.ToString());
                Assert.Null(Helper.ReadSerializableObjectFromFile(path + ".missing"));
            }
            finally
            {
                // Deletes the temp file even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}

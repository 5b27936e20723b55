/*
 * Checks that GetDescription gives a Nation member's description, or the member's name when it has
 * none.
 */
using Evreren.KassenNotifier.Utility;
using Evreren.Library.Type;
using Xunit;

namespace KassenNotifier.Tests
{
    public class EnumProviderTests
    {
        [Fact]
        public void GetDescriptionGivesTheDescriptionOrTheName()
        {
            Assert.Equal("長宗我部家", Nation.Chosokabe.GetDescription());
            Assert.Equal("None", Nation.None.GetDescription());
        }
    }
}

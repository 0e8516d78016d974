/*
 * Starts the host with the harness connection string and "Szef", collects the modal messages it
 * shows, and expects exactly one: the licence refusal for the seeded company's NIP.
 */
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheHostRunsThePluginWhoseLicenceCheckRefusesTheSeededCompany()
        {
            Harness.Reset();
            var messages = Harness.Modal(() => Host.Program.Main(new[] { Harness.ConnectionString, "Szef" }));
            Assert.Equal(new[] { "Niepoprawny numer NIP: Zestawienie nie jest przeznaczone do pracy z podmiotem o numerze NIP 777-123-45-67." }, messages);
        }
    }
}

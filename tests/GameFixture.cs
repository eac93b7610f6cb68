using Xunit;

namespace AlchemyProps.Tests
{
    /// <summary>
    /// The game, started once with the mod as the mod loader does, for every test of the collection.
    /// </summary>
    public class GameFixture
    {
        public GameFixture()
        {
            GameHost.Start(typeof(AlchemyPropsPlugin).Assembly);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}

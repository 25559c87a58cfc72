// Stand-in declarations for the types that the vendored Google SDK fragments in src/ name and that
// nothing else holds. The game never calls them: bare declarations, just enough for the fragments to compile.
namespace GooglePlayGames.OurUtils
{
    internal static class Declarations { }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { Success = 1, InternalError = -2 }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata { }
    public struct SavedGameMetadataUpdate { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}

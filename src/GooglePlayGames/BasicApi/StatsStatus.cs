using GooglePlayGames.OurUtils;
using C = Com.Google.Android.Gms.Common.Api;
using S = Com.Google.Android.Gms.Games.Stats;

namespace GooglePlayGames.BasicApi
{
}

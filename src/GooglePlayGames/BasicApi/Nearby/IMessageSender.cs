namespace GooglePlayGames.BasicApi.Nearby
{
}

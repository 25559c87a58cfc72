namespace GooglePlayGames.BasicApi.Events
{
}

/*
 * Serializable achievement data: a title, a description and the amount required to earn it.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public struct Achievement
{
    public string title;
    public string description;
    public int requiredAmount;
}

/*
 * Two plain holders of text fields: a friend's name and state, and a user's ranking.
 */
using UnityEngine;

public class FriendInfo
{
	public string name;
	public string state;
	public FriendInfo() {}
}

public class UserRankingInfo
{
	public string rank;
	public string division;
	public string league;
	public UserRankingInfo() {}
}

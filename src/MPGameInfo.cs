/*
 * Plain holder for one multiplayer game listing; apart from the int id, every field, ratings
 * included, is a string.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List Multi Player game information.
/// </summary>
public class MPGameInfo
{
	public int id;
	public string state;
	public string player1;
	public string rating1;
	
	public string player2;
	public string rating2;
	
	public string victor;
	public string created;
	public string needPw;
	public string type;
	
	public MPGameInfo() {}
}

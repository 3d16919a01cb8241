/*
 * Plain holder for one tournament's state. Counts, ids and round are ints, and the per-round name
 * lists start empty, so callers can add to them without a null check.
 */
using System.Collections.Generic;
using UnityEngine;

public class TournamentInfo
{
	public int id;
	public int size;
	public int cursize;

	public int lobby_id;
	public int round;

	public string state;
	public string champion;

	public string matchPass;

	public string chatText;

    public List<string> waitList = new List<string>();
    public List<string> round16List = new List<string>();
    public List<string> round8List = new List<string>();
    public List<string> round4List = new List<string>();
    public List<string> round2List = new List<string>();

    public string matchesList;

    public bool isOpponentInProgress;
    public string opponentInfo;
}

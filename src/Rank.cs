/*
 * Holds ranking entries and the static code that fetches and submits them over HTTP. LoadRanking
 * and AddRank are iterator coroutines that yield on their WWW request. LoadRanking parses the
 * reply into at most 20 entries in the shared array, and AddRank sends one score and then drops
 * that array so the next load fetches again. Each static flag is true only while its request is
 * pending.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

/// <summary>
/// One ranking entry; the static fields hold the shared ranking, which is kept once a request for it
/// succeeds, until AddRank clears it.
/// </summary>
[System.Serializable]
public class Rank : IComparable
{
    public static UnityScript.Lang.Array rankArray;
    public static bool rankLoading;
    public static bool addRankWaiting;
    public string name;
    public int playerPoints;
    public int aiPoints;
    public Rank(string name, int playerPoints, int aiPoints)
    {
        this.name = name;
        this.playerPoints = playerPoints;
        this.aiPoints = aiPoints;
    }
    public static System.Collections.IEnumerator LoadRanking()
    {
        // This guard stops a second request while one is pending or the ranking is already loaded.
        if (rankArray == null && !rankLoading)
        {
            rankLoading = true;
            UnityEngine.WWW www = new UnityEngine.WWW("http://scores.example/public/unity?m=json");
            yield return www;
            // A failed request leaves the ranking unloaded, so that the ranking screen asks again.
            if (www.error == null) rankArray = GetRanking(www.text);
            rankLoading = false;
        }
    }
    public static UnityScript.Lang.Array GetRanking(string str)
    {
        if (rankArray == null) rankArray = new UnityScript.Lang.Array();
        // The same static array is cleared and refilled rather than replaced.
        rankArray.Clear();
        string[] rows = str.Split('\n');
        for (int i = 0; i < rows.Length; i++)
        {
            string row = rows[i];
            if (row == null || row.Length == 0)
            {
                continue;
            }
            // Each non-empty row must read name|points|aiPoints. A missing field or a non-number
            // makes the indexing or int.Parse throw.
            string[] fields = row.Split('|');
            Rank rank = new Rank(fields[0], int.Parse(fields[1]), int.Parse(fields[2]));
            rankArray.Add(rank);
            // Rows after the twentieth are ignored.
            if (rankArray.length >= 20)
            {
                break;
            }
        }
        return rankArray;
    }
    public static System.Collections.IEnumerator AddRank(Rank rank)
    {
        addRankWaiting = true;
        UnityEngine.Debug.Log("antes do www");
        string escapedName = rank.name == null ? rank.name : UnityEngine.WWW.EscapeURL(rank.name);
        UnityEngine.WWW www = new UnityEngine.WWW("http://scores.example/public/unity?m=add&name=" + escapedName + "&points=" + rank.playerPoints + "&aiPoints=" + rank.aiPoints);
        UnityEngine.Debug.Log("antes do yield");
        yield return www;
        UnityEngine.Debug.Log("depois do yield");
        addRankWaiting = false;
        rankArray = null;
    }
    public virtual int CompareTo(object obj)
    {
        int rtno;
        if (obj is Rank)
        {
            Rank r2 = (Rank)obj;
            // Sorting puts larger player-minus-AI margins first. For this 5x3 (margin 2) against
            // 4x1 (margin 3), the result is 3 - 2 = 1, so this entry goes after. Overflow throws
            // because of checked.
            rtno = checked(r2.playerPoints - r2.aiPoints - (playerPoints - aiPoints));
        }
        else
        {
            rtno = 0;
        }
        return rtno;
    }
    public override string ToString()
    {
        return "Rank(" + name + "," + playerPoints + "x" + aiPoints + ")";
    }
    public virtual void Main()
    {
    }
}

/*
 * Serializable data for a selectable area: its territories with costs and difficulty, plus
 * availability and minimum level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TerritoryChoice
{
    public int AreaID;
    public List<TerritoryInfos> Territories;
    public bool Available = true;
    public int LevelMin = 1;
}

[Serializable]
public class TerritoryInfos
{
    public string MapName;
    public int Difficulty;
    public int MoneyCost;
    public int StrongMoneyCost;
}

/*
 * Declares the game's mission kinds, departure stages, environments and per-level cutscenes as
 * plain ordinal enums.
 */
using UnityEngine;


public enum MissionType {Loading, Unloading, None }

public enum DepartureStages { Honking, Arguing, Threatening}

public enum EnvironmentType  { City, Airport, UAE_City, UAE_Desert, Desert, Farm, Japan, Japan_City, Japan_Farm, Greece}


/// <summary>
/// Values pair up per level in order, so LevelN's starting timeline is 2*(N-1) and its ending one
/// is 2*(N-1)+1; for example, Level3StartingTimeLine is 4.
/// </summary>
public enum Cutscene {
Level1StartingTimeLine,
Level1EndingTimeLine,
Level2StartingTimeLine,
Level2EndingTimeLine,
Level3StartingTimeLine,
Level3EndingTimeLine,
Level4StartingTimeLine,
Level4EndingTimeLine,
Level5StartingTimeLine,
Level5EndingTimeLine,
Level6StartingTimeLine,
Level6EndingTimeLine,
Level7StartingTimeLine,
Level7EndingTimeLine,
Level8StartingTimeLine,
Level8EndingTimeLine,
Level9StartingTimeLine,
Level9EndingTimeLine,
Level10StartingTimeLine,
Level10EndingTimeLine}

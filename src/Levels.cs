/*
 * Lists every level object and, for each level, its start point and its destination points, all
 * set in the Inspector.
 */
using System;
using UnityEngine;

public class Levels : GameElements
{
    public GameObject[] AllLevels;                                  // All Levels In Seasons
    public Level_Design[] level_no;                                 // All Levels In Seaons OF Destinations
}

/// <summary>
/// Serializable so arrays of it appear and can be edited in the Inspector.
/// </summary>
[Serializable]
public class Level_Design
{
    public GameObject starting_point;                               // Starting Point of The Destination
    public GameObject[] destination_point;

}

/*
 * Serializable wrapper around a string array, so the array can be saved as one object.
 */
using UnityEngine;

[System.Serializable]
public class GameDate
{
    public string[] GameDatesStr;
}

/*
 * Names three grid tile kinds: Park, Overpass and Other, numbered 0 to 2.
 */
using UnityEngine;

public enum GridTileType { Park = 0, Overpass = 1, Other = 2 }

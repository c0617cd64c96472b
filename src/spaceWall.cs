/*
 * Holds per-wall settings: a destructible flag and hit points, defaulting to three.
 */
using UnityEngine;

public class spaceWall : MonoBehaviour {

public bool isDestructable;
public int hitPoints = 3;
	}

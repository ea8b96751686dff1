/*
 * Static values kept across scene loads; EnvironmentHandler writes enviormentNo.
 */
using UnityEngine;

public static class GameConstants  {
	public static int enviormentNo = 1;
	public static bool animalPicked;
	public static bool soomlaInit=false;

}

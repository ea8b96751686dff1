/*
 * Holds one static flag that is shared across scenes, separate from GameConstants.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
	public static bool soomlaInit;
}

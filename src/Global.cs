/*
 * Holds the game's shared state as static fields: speed, multiplier, health, distance, score and
 * the sound setting. It also holds component references that components register in their Awake
 * methods.
 */
using UnityEngine;

public class Global : MonoBehaviour {
	
	public static AdsServer adsServer;
	
	public static int killedZombies = 0;
	
	/// <summary>
	/// 11 is the starting speed, which HudScaleToSpeed treats as its zero point.
	/// </summary>
	public static float gameSpeed = 11;
	
	public static float gameSpeedMultiplier = 1.0f;
	
	public static float playerHealth = 10;
	
	public static GooglePlayController googlePlay;
	
	public static InputSwipeDetect inputController;
	
	public static bool gameActive = false;
	
	public static HudRedHaze redHaze;
	
	public static DasherMove dasher;
	
	public static float distance;
	
	public static float topScore;
	
	public static HudButtonSplatter buttonSplatter;
	
	public static bool audioPlaySounds;
}

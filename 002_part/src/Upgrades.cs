/*
 * Holds the static tables for the upgrade shop, keyed by upgrade id strings: base prices, required
 * levels and description keys. It also holds the price formula. calcPrice takes a base price, such
 * as one read from PRICE_BASE, and the number of upgrades already bought, and returns the next
 * price.
 */
using System.Collections;
using UnityEngine;

public class Upgrades : MonoBehaviour
{
	//--------------
	// PUBLIC VARS
	//--------------
	
	public const int MAX_UPGRADES = 5;

	public const string LIGHTNING							= "lightning";
	public const string MAGNET_DURATION						= "magnetDuration";
	public const string SAVE_ME_COST						= "saveMeCost";
	public const string LIGHTNING_DURATION					= "lightningDuration";
	public const string GREEN_CHERRY_AMOUNT					= "greenCherryAmount";
	public const string YELLOW_CHERRY_START					= "yellowCherryStart";
	public const string YELLOW_CHERRY_AMOUNT				= "yellowCherryAmount";
	public const string DRUNK_DURATION_DECREASE				= "drunkDurationDecrease";
	public const string MIST_DURATION_DECREASE				= "mistDurationDecrease";
	public const string TURBO_RECHARGE_DECREASE				= "turboRechargeDecrease";

	//--------------
	// VARIABLES
	//--------------

	public static string[] UPGRADE_IDS = {MAGNET_DURATION, SAVE_ME_COST, LIGHTNING_DURATION, 
		GREEN_CHERRY_AMOUNT, YELLOW_CHERRY_START, YELLOW_CHERRY_AMOUNT,DRUNK_DURATION_DECREASE,MIST_DURATION_DECREASE,TURBO_RECHARGE_DECREASE}; 
	
	/// <summary>
	/// Values are boxed ints, so readers must cast them. LIGHTNING has a price and a description
	/// but no REQUIRED_LEVEL entry, and it is not in UPGRADE_IDS, which lists the other nine ids.
	/// </summary>
	public static Hashtable PRICE_BASE = new Hashtable(){ {LIGHTNING,1500}, {MAGNET_DURATION,1000}, {SAVE_ME_COST,2000}, 
														  {LIGHTNING_DURATION,3000}, {GREEN_CHERRY_AMOUNT,4000}, {YELLOW_CHERRY_START,5000}, 
														  {YELLOW_CHERRY_AMOUNT,6000}, {DRUNK_DURATION_DECREASE,5000},
														  {MIST_DURATION_DECREASE,5000},{TURBO_RECHARGE_DECREASE,5000}}; 
	public static Hashtable REQUIRED_LEVEL = new Hashtable(){ {MAGNET_DURATION,4}, {SAVE_ME_COST,1}, {LIGHTNING_DURATION,1}, 
														   {GREEN_CHERRY_AMOUNT,3}, {YELLOW_CHERRY_START,5}, {YELLOW_CHERRY_AMOUNT,1},
		{DRUNK_DURATION_DECREASE,1},{MIST_DURATION_DECREASE,1},{TURBO_RECHARGE_DECREASE,1}};

	/// <summary>
	/// Each value is the id with the prefix upgradeDesc_ added.
	/// </summary>
	public static Hashtable DESCRIPTION = new Hashtable(){ {LIGHTNING,"upgradeDesc_lightning"}, {MAGNET_DURATION,"upgradeDesc_magnetDuration"}, {SAVE_ME_COST,"upgradeDesc_saveMeCost"}, 
		{LIGHTNING_DURATION,"upgradeDesc_lightningDuration"}, {GREEN_CHERRY_AMOUNT,"upgradeDesc_greenCherryAmount"}, {YELLOW_CHERRY_START,"upgradeDesc_yellowCherryStart"}, 
		{YELLOW_CHERRY_AMOUNT,"upgradeDesc_yellowCherryAmount"}, {DRUNK_DURATION_DECREASE,"upgradeDesc_drunkDurationDecrease"},
		{MIST_DURATION_DECREASE,"upgradeDesc_mistDurationDecrease"},{TURBO_RECHARGE_DECREASE,"upgradeDesc_turboRechargeDecrease"}};
	
	//--------------
	// METHODS
	//--------------

	public static int calcPrice(int basePrice, int upgradesCount)
	{
		// This simplifies to basePrice * (2n² + n + 1) for n upgrades owned. n = 0 gives the base
		// price, and a base of 1000 with n = 2 gives 1000 + (3000 + 2000) * 2 = 11000.
		return basePrice + (basePrice*(upgradesCount+1)+basePrice*upgradesCount)*upgradesCount;
	}
}

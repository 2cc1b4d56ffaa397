/*
 * Holds tables of upgrade bonuses that scripts index by saved upgrade level minus one, plus single
 * multipliers applied while a matching damage flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarageManager : MonoBehaviour
{
	public List<float> enginePercentage;
	public List<float> fuelPercentage;
	public List<float> economyPercentage;
	public List<float> strengthPercentage;
	public List<float> durabilityPercentage;
	public float damagedEnginePerc;
	public float damagedFuelPerc;
	public float damagedEconomyPerc;
	public float damagedStrengthPerc;
	public float damagedDurabilityPerc;
}

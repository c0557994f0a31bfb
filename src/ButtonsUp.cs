/*
 * Applies upgrade purchases in an incremental game. Start caches the camera object that holds the
 * shared game component, and each public method is meant to be wired to a UI button. The method
 * branches on the name of the button object this script sits on, deducts the price from one
 * resource, raises a level counter, multiplies the price, and improves one stat. Time upgrades are
 * paid in Heat, max upgrades in Tanks, max-work upgrades in Kilns and effect upgrades in Fluid.
 * Names that match no case change nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ButtonsUp : MonoBehaviour
{

	/// <summary>
	/// Any value set in the Inspector is replaced in Start, so the button must not be clicked
	/// before Start has run.
	/// </summary>
	public GameObject Game;

	// Use this for initialization
	void Start()
	{
		// The lookup is by exact object name, so the scene's camera object must be called "Main
		// Camera" and carry the game component.
		Game = GameObject.Find("Main Camera");
	}

	public void HeatUp()
	{
		// Each button carries its own copy of this script, and the object's name selects the
		// upgrade. Renaming the button in the scene breaks the match silently.
		switch (this.gameObject.name)
		{
			case "ButtonTimeHeatUp":
				// The old price is deducted before it is raised, so the player pays 100 and the
				// next purchase costs 115 when costTimeHeat starts at 100.
				Game.GetComponent<game>().Heat -= Game.GetComponent<game>().costTimeHeat;
				Game.GetComponent<game>().levelTimeHeat += 1;
				Game.GetComponent<game>().costTimeHeat = Game.GetComponent<game>().costTimeHeat * 1.15f;
				// The cycle time shrinks by 8% while the product per cycle grows by 8%. For
				// example, 10 becomes 9.2 and 10.8.
				Game.GetComponent<game>().timeHeat = Game.GetComponent<game>().timeHeat * 0.92f;
				Game.GetComponent<game>().ProductHeat = Game.GetComponent<game>().ProductHeat * 1.08f;
				break;
			case "ButtonMaxHeatUp":
				Game.GetComponent<game>().Tanks -= Game.GetComponent<game>().costMaxHeat;
				Game.GetComponent<game>().levelMaxHeat += 1;
				Game.GetComponent<game>().costMaxHeat = Game.GetComponent<game>().costMaxHeat * 1.15f;
				// The cast truncates the result, but it grows by at least 1. For example, 20 becomes
				// 23, and 6 gives 6.9, which becomes 7.
				Game.GetComponent<game>().maxHeat = System.Math.Max(Game.GetComponent<game>().maxHeat + 1, (int)(Game.GetComponent<game>().maxHeat * 1.15f));
				break;
			case "ButtonMaxWorkHeatUp":
				Game.GetComponent<game>().Kilns -= Game.GetComponent<game>().costMaxWorkHeat;
				Game.GetComponent<game>().levelMaxWorkHeat += 1;
				Game.GetComponent<game>().costMaxWorkHeat = Game.GetComponent<game>().costMaxWorkHeat * 1.5f;
				// This count grows by exactly 1 per purchase, while its price grows by half each
				// time.
				Game.GetComponent<game>().maxWorkHeat += 1;
				break;
			case "ButtonEffectWorkHeatUp":
				Game.GetComponent<game>().Fluid -= Game.GetComponent<game>().costEffectWorkHeat;
				Game.GetComponent<game>().levelEffectWorkHeat += 1;
				Game.GetComponent<game>().costEffectWorkHeat = Game.GetComponent<game>().costEffectWorkHeat * 1.4f;
				// The cast truncates, so an effect below 7 grows by 1 instead. For example, 4 × 1.15
				// is 4.6, which becomes 5.
				Game.GetComponent<game>().effectWorkHeat = System.Math.Max(Game.GetComponent<game>().effectWorkHeat + 1, (int)(Game.GetComponent<game>().effectWorkHeat * 1.15f));
				break;

		}
	}

	/// <summary>
	/// Mirrors HeatUp for the Tanks producer, with the same prices, multipliers and resources for
	/// each kind of upgrade.
	/// </summary>
	public void TanksUp()
	{
		switch (this.gameObject.name)
		{
			case "ButtonTimeTanksUp":
				Game.GetComponent<game>().Heat -= Game.GetComponent<game>().costTimeTanks;
				Game.GetComponent<game>().levelTimeTanks += 1;
				Game.GetComponent<game>().costTimeTanks = Game.GetComponent<game>().costTimeTanks * 1.15f;
				Game.GetComponent<game>().timeTanks = Game.GetComponent<game>().timeTanks * 0.92f;
				Game.GetComponent<game>().ProductTanks = Game.GetComponent<game>().ProductTanks * 1.08f;
				break;
			case "ButtonMaxTanksUp":
				Game.GetComponent<game>().Tanks -= Game.GetComponent<game>().costMaxTanks;
				Game.GetComponent<game>().levelMaxTanks += 1;
				Game.GetComponent<game>().costMaxTanks = Game.GetComponent<game>().costMaxTanks * 1.15f;
				// The same floor of +1 applies as for maxHeat: 10 becomes 11, and 40 becomes 46.
				Game.GetComponent<game>().maxTanks = System.Math.Max(Game.GetComponent<game>().maxTanks + 1, (int)(Game.GetComponent<game>().maxTanks * 1.15f));
				break;
			case "ButtonMaxWorkTanksUp":
				Game.GetComponent<game>().Kilns -= Game.GetComponent<game>().costMaxWorkTanks;
				Game.GetComponent<game>().levelMaxWorkTanks += 1;
				Game.GetComponent<game>().costMaxWorkTanks = Game.GetComponent<game>().costMaxWorkTanks * 1.5f;
				Game.GetComponent<game>().maxWorkTanks += 1;
				break;
			case "ButtonEffectWorkTanksUp":
				Game.GetComponent<game>().Fluid -= Game.GetComponent<game>().costEffectWorkTanks;
				Game.GetComponent<game>().levelEffectWorkTanks += 1;
				Game.GetComponent<game>().costEffectWorkTanks = Game.GetComponent<game>().costEffectWorkTanks * 1.4f;
				Game.GetComponent<game>().effectWorkTanks = System.Math.Max(Game.GetComponent<game>().effectWorkTanks + 1, (int)(Game.GetComponent<game>().effectWorkTanks * 1.15f));
				break;

		}
	}

	/// <summary>
	/// Mirrors HeatUp for Kilns, except that the max cap grows by 12% rather than 15%.
	/// </summary>
	public void KilnsUp()
	{
		switch (this.gameObject.name)
		{
			case "ButtonTimeKilnsUp":
				Game.GetComponent<game>().Heat -= Game.GetComponent<game>().costTimeKilns;
				Game.GetComponent<game>().levelTimeKilns += 1;
				Game.GetComponent<game>().costTimeKilns = Game.GetComponent<game>().costTimeKilns * 1.15f;
				Game.GetComponent<game>().timeKilns = Game.GetComponent<game>().timeKilns * 0.92f;
				Game.GetComponent<game>().ProductKilns = Game.GetComponent<game>().ProductKilns * 1.08f;
				break;
			case "ButtonMaxKilnsUp":
				Game.GetComponent<game>().Tanks -= Game.GetComponent<game>().costMaxKilns;
				Game.GetComponent<game>().levelMaxKilns += 1;
				Game.GetComponent<game>().costMaxKilns = Game.GetComponent<game>().costMaxKilns * 1.15f;
				// With the 1.12 factor, the +1 floor wins up to 16. For example, 10 × 1.12 = 11.2
				// truncates to 11, while 17 × 1.12 = 19.04 gives 19 and 25 gives 28.
				Game.GetComponent<game>().maxKilns = System.Math.Max(Game.GetComponent<game>().maxKilns + 1, (int)(Game.GetComponent<game>().maxKilns * 1.12f));
				break;
			case "ButtonMaxWorkKilnsUp":
				Game.GetComponent<game>().Kilns -= Game.GetComponent<game>().costMaxWorkKilns;
				Game.GetComponent<game>().levelMaxWorkKilns += 1;
				Game.GetComponent<game>().costMaxWorkKilns = Game.GetComponent<game>().costMaxWorkKilns * 1.5f;
				// Only this line and the price change for this upgrade, so there is no
				// level-dependent scaling beyond +1 per purchase.
				Game.GetComponent<game>().maxWorkKilns += 1;
				break;
			case "ButtonEffectWorkKilnsUp":
				Game.GetComponent<game>().Fluid -= Game.GetComponent<game>().costEffectWorkKilns;
				Game.GetComponent<game>().levelEffectWorkKilns += 1;
				Game.GetComponent<game>().costEffectWorkKilns = Game.GetComponent<game>().costEffectWorkKilns * 1.4f;
				Game.GetComponent<game>().effectWorkKilns = System.Math.Max(Game.GetComponent<game>().effectWorkKilns + 1, (int)(Game.GetComponent<game>().effectWorkKilns * 1.15f));
				break;
		}
	}

	/// <summary>
	/// Mirrors KilnsUp for Fluid, including the 12% growth of the max cap.
	/// </summary>
	public void FluidUp()
	{
		switch (this.gameObject.name)
		{
			case "ButtonTimeFluidUp":
				Game.GetComponent<game>().Heat -= Game.GetComponent<game>().costTimeFluid;
				Game.GetComponent<game>().levelTimeFluid += 1;
				Game.GetComponent<game>().costTimeFluid = Game.GetComponent<game>().costTimeFluid * 1.15f;
				Game.GetComponent<game>().timeFluid = Game.GetComponent<game>().timeFluid * 0.92f;
				Game.GetComponent<game>().ProductFluid = Game.GetComponent<game>().ProductFluid * 1.08f;
				break;
			case "ButtonMaxFluidUp":
				Game.GetComponent<game>().Tanks -= Game.GetComponent<game>().costMaxFluid;
				Game.GetComponent<game>().levelMaxFluid += 1;
				Game.GetComponent<game>().costMaxFluid = Game.GetComponent<game>().costMaxFluid * 1.15f;
				// Same truncation rule as maxKilns: 50 × 1.12 = 56 exactly, and below 17 the cap
				// rises by 1.
				Game.GetComponent<game>().maxFluid = System.Math.Max(Game.GetComponent<game>().maxFluid + 1, (int)(Game.GetComponent<game>().maxFluid * 1.12f));
				break;
			case "ButtonMaxWorkFluidUp":
				Game.GetComponent<game>().Kilns -= Game.GetComponent<game>().costMaxWorkFluid;
				Game.GetComponent<game>().levelMaxWorkFluid += 1;
				Game.GetComponent<game>().costMaxWorkFluid = Game.GetComponent<game>().costMaxWorkFluid * 1.5f;
				Game.GetComponent<game>().maxWorkFluid += 1;
				break;
			case "ButtonEffectWorkFluidUp":
				// This upgrade is paid in Fluid, the same resource this producer makes.
				Game.GetComponent<game>().Fluid -= Game.GetComponent<game>().costEffectWorkFluid;
				Game.GetComponent<game>().levelEffectWorkFluid += 1;
				Game.GetComponent<game>().costEffectWorkFluid = Game.GetComponent<game>().costEffectWorkFluid * 1.4f;
				Game.GetComponent<game>().effectWorkFluid = System.Math.Max(Game.GetComponent<game>().effectWorkFluid + 1, (int)(Game.GetComponent<game>().effectWorkFluid * 1.15f));
				break;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}

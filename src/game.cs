using UnityEngine;
/// <summary>
/// The game's state, on the object named "Main Camera": each stage's amount, cap, workers,
/// upgrade levels and costs. ButtonsUp and Work read and write these fields.
/// </summary>
public class game : MonoBehaviour
{
    public float Heat, Tanks, Kilns, Fluid;
    public int maxHeat = 100, maxTanks = 20, maxKilns = 50, maxFluid = 50;
    public float timeHeat = 10, timeTanks = 10, timeKilns = 10, timeFluid = 10;
    public float ProductHeat = 1, ProductTanks = 1, ProductKilns = 1, ProductFluid = 1;
    public float costTimeHeat = 100, costTimeTanks = 100, costTimeKilns = 100, costTimeFluid = 100;
    public float costMaxHeat = 10, costMaxTanks = 10, costMaxKilns = 10, costMaxFluid = 10;
    public float costMaxWorkHeat = 10, costMaxWorkTanks = 10, costMaxWorkKilns = 10, costMaxWorkFluid = 10;
    public float costEffectWorkHeat = 10, costEffectWorkTanks = 10, costEffectWorkKilns = 10, costEffectWorkFluid = 10;
    public int levelTimeHeat, levelTimeTanks, levelTimeKilns, levelTimeFluid;
    public int levelMaxHeat, levelMaxTanks, levelMaxKilns, levelMaxFluid;
    public int levelMaxWorkHeat, levelMaxWorkTanks, levelMaxWorkKilns, levelMaxWorkFluid;
    public int levelEffectWorkHeat, levelEffectWorkTanks, levelEffectWorkKilns, levelEffectWorkFluid;
    public int maxWorkHeat = 2, maxWorkTanks = 2, maxWorkKilns = 2, maxWorkFluid = 2;
    // Worker effect in percent.
    public int effectWorkHeat = 10, effectWorkTanks = 10, effectWorkKilns = 10, effectWorkFluid = 10;
    public int workHeat, workTanks, workKilns, workFluid;
    // Free workers.
    public int Work = 5, MaxWork = 5;
    public float Bonus = 1;
    // Whether each stage's automatic production is on.
    public bool HeatWork, TanksWork, KilnsWork, FluidWork;
}

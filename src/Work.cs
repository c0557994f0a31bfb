/*
 * Drives worker assignment and automatic production for four stages (heat, tanks, kilns and
 * fluid), whose totals live on the game component of the object named Main Camera. Several buttons
 * carry this component, and each one's GameObject name picks the stage and action its click
 * applies to. Every frame, Update recomputes each stage's per-second rate from its workers,
 * product, effect and Bonus, and shows it. A stage's coroutine runs only while its auto panel is
 * shown and applies a tenth of that rate every 0.1 s. Heat is produced from nothing, while the
 * other three stages spend heat for what they make.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Work : MonoBehaviour
{
    /// <summary>
    /// The NotAvto and Avto panels and the On and Off status texts are flipped in pairs, so each
    /// pair must start in opposite states. Whether AvtoWorkHeatPanel is active is what keeps the
    /// heat loop running.
    /// </summary>
    public GameObject NotAvtoWorkHeatPanel, AvtoWorkHeatPanel;
    public Text TextWorkHeat, TextProductWorkHeat;
    public GameObject TextStatusWorkHeatOn, TextStatusWorkHeatOff;
    /// <summary>
    /// Per-second output of the heat stage. Update rewrites it every frame and the heat loop reads
    /// it each tick, so any value set on the component is replaced on the first frame.
    /// </summary>
    public float WorkProductHeat;
    public GameObject NotAvtoWorkTanksPanel, AvtoWorkTanksPanel;
    public Text TextWorkTanks, TextProductWorkTanks;
    public GameObject TextStatusWorkTanksOn, TextStatusWorkTanksOff;
    public float WorkProductTanks;
    public GameObject NotAvtoWorkKilnsPanel, AvtoWorkKilnsPanel;
    public Text TextWorkKilns, TextProductWorkKilns;
    public GameObject TextStatusWorkKilnsOn, TextStatusWorkKilnsOff;
    public float WorkProductKilns;
    public GameObject NotAvtoWorkFluidPanel, AvtoWorkFluidPanel;
    public Text TextWorkFluid, TextProductWorkFluid;
    public GameObject TextStatusWorkFluidOn, TextStatusWorkFluidOff;
    public float WorkProductFluid;
    /// <summary>
    /// Overwritten in Start by a lookup by name. Every read and write of game state in this class
    /// goes through its game component.
    /// </summary>
    public GameObject Game;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs before the first Update, so Game is set before Update reads it. If no object
        // is named Main Camera, Find returns null and every later access through Game fails.
        Game = GameObject.Find("Main Camera");

        // The stage's status button restarts its production loop when its auto panel is already
        // shown, for example when the scene opens with it on; the other buttons start none.
        if(AvtoWorkHeatPanel.activeSelf && gameObject.name == "ButtonStatusWorkHeat")
        { 
            StartCoroutine(ProductHeat());
        }
        if(AvtoWorkTanksPanel.activeSelf && gameObject.name == "ButtonStatusWorkTanks")
        {
            StartCoroutine(ProductTanks());        
        }
        if(AvtoWorkKilnsPanel.activeSelf && gameObject.name == "ButtonStatusWorkKilns")
        {
            StartCoroutine(ProductKilns());
        }
        if(AvtoWorkFluidPanel.activeSelf && gameObject.name == "ButtonStatusWorkFluid")
        {
            StartCoroutine(ProductFluid());
        }
    }

    public void WorkButtonClick()
    {
        switch(gameObject.name)
        {
            case "ButtonStatusWorkHeat":
                NotAvtoWorkHeatPanel.SetActive(!NotAvtoWorkHeatPanel.activeSelf);
                AvtoWorkHeatPanel.SetActive(!AvtoWorkHeatPanel.activeSelf);
                TextStatusWorkHeatOn.SetActive(!TextStatusWorkHeatOn.activeSelf);
                TextStatusWorkHeatOff.SetActive(!TextStatusWorkHeatOff.activeSelf);
                // Every press replaces this button's loop, so one loop runs however fast auto is
                // turned off and on; with auto off, the new loop ends at its first check.
                StopAllCoroutines();
                StartCoroutine(ProductHeat());
                // HeatWork flips on each press, just like the panels. It therefore matches auto
                // mode only if it starts in the same state as AvtoWorkHeatPanel.
                Game.GetComponent<game>().HeatWork = !Game.GetComponent<game>().HeatWork;
                break;
            case "ButtonStatusWorkTanks":
                NotAvtoWorkTanksPanel.SetActive(!NotAvtoWorkTanksPanel.activeSelf);
                AvtoWorkTanksPanel.SetActive(!AvtoWorkTanksPanel.activeSelf);
                TextStatusWorkTanksOn.SetActive(!TextStatusWorkTanksOn.activeSelf);
                TextStatusWorkTanksOff.SetActive(!TextStatusWorkTanksOff.activeSelf);
                StopAllCoroutines();
                StartCoroutine(ProductTanks());
                Game.GetComponent<game>().TanksWork = !Game.GetComponent<game>().TanksWork;
                break;
            case "ButtonStatusWorkKilns":
                NotAvtoWorkKilnsPanel.SetActive(!NotAvtoWorkKilnsPanel.activeSelf);
                AvtoWorkKilnsPanel.SetActive(!AvtoWorkKilnsPanel.activeSelf);
                TextStatusWorkKilnsOn.SetActive(!TextStatusWorkKilnsOn.activeSelf);
                TextStatusWorkKilnsOff.SetActive(!TextStatusWorkKilnsOff.activeSelf);
                StopAllCoroutines();
                StartCoroutine(ProductKilns());
                Game.GetComponent<game>().KilnsWork = !Game.GetComponent<game>().KilnsWork;
                break;
            case "ButtonStatusWorkFluid":
                NotAvtoWorkFluidPanel.SetActive(!NotAvtoWorkFluidPanel.activeSelf);
                AvtoWorkFluidPanel.SetActive(!AvtoWorkFluidPanel.activeSelf);
                TextStatusWorkFluidOn.SetActive(!TextStatusWorkFluidOn.activeSelf);
                TextStatusWorkFluidOff.SetActive(!TextStatusWorkFluidOff.activeSelf);
                StopAllCoroutines();
                StartCoroutine(ProductFluid());
                Game.GetComponent<game>().FluidWork = !Game.GetComponent<game>().FluidWork;
                break;
            default:
                break;
        }
    }

    public void AddWorkClick()
    {
        switch (gameObject.name)
        {
            case "ButtonAddWorkHeat":
                // A worker is assigned only while the stage is below its cap and at least one free
                // worker remains. Example: workHeat 2 of maxWorkHeat 5 with Work 3 becomes
                // workHeat 3 with Work 2, and MaxWork also drops by 1.
                if (Game.GetComponent<game>().workHeat < Game.GetComponent<game>().maxWorkHeat && Game.GetComponent<game>().Work >= 1)
                {
                    Game.GetComponent<game>().workHeat += 1;
                    Game.GetComponent<game>().Work -= 1;
                    Game.GetComponent<game>().MaxWork -= 1;
                }
                break;
            case "ButtonAddWorkTanks":
                if (Game.GetComponent<game>().workTanks < Game.GetComponent<game>().maxWorkTanks && Game.GetComponent<game>().Work >= 1)
                {
                    Game.GetComponent<game>().workTanks += 1;
                    Game.GetComponent<game>().Work -= 1;
                    Game.GetComponent<game>().MaxWork -= 1;
                }
                break;
            case "ButtonAddWorkKilns":
                if (Game.GetComponent<game>().workKilns < Game.GetComponent<game>().maxWorkKilns && Game.GetComponent<game>().Work >= 1)
                {
                    Game.GetComponent<game>().workKilns += 1;
                    Game.GetComponent<game>().Work -= 1;
                    Game.GetComponent<game>().MaxWork -= 1;
                }
                break;
            case "ButtonAddWorkFluid":
                if (Game.GetComponent<game>().workFluid < Game.GetComponent<game>().maxWorkFluid && Game.GetComponent<game>().Work >= 1)
                {
                    Game.GetComponent<game>().workFluid += 1;
                    Game.GetComponent<game>().Work -= 1;
                    Game.GetComponent<game>().MaxWork -= 1;
                }
                break;
            default:
                break;
        }
    }

    public void RemoveWorkClick()
    {
        switch (gameObject.name)
        {
            case "ButtonRemoveWorkHeat":
                // Taking a worker back needs only that the stage has one. Work and MaxWork each
                // rise by 1, the reverse of AddWorkClick, with no upper check on either.
                if (Game.GetComponent<game>().workHeat > 0)
                {
                    Game.GetComponent<game>().workHeat -= 1;
                    Game.GetComponent<game>().Work += 1;
                    Game.GetComponent<game>().MaxWork += 1;
                }
                break;
            case "ButtonRemoveWorkTanks":
                if (Game.GetComponent<game>().workTanks > 0)
                {
                    Game.GetComponent<game>().workTanks -= 1;
                    Game.GetComponent<game>().Work += 1;
                    Game.GetComponent<game>().MaxWork += 1;
                }
                break;
            case "ButtonRemoveWorkKilns":
                if (Game.GetComponent<game>().workKilns > 0)
                {
                    Game.GetComponent<game>().workKilns -= 1;
                    Game.GetComponent<game>().Work += 1;
                    Game.GetComponent<game>().MaxWork += 1;
                }
                break;
            case "ButtonRemoveWorkFluid":
                if (Game.GetComponent<game>().workFluid > 0)
                {
                    Game.GetComponent<game>().workFluid -= 1;
                    Game.GetComponent<game>().Work += 1;
                    Game.GetComponent<game>().MaxWork += 1;
                }
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Shows assigned workers over the cap, for example "3 / 5".
        TextWorkHeat.text = Game.GetComponent<game>().workHeat + " / " + Game.GetComponent<game>().maxWorkHeat;
        // The label is written before the rate is recomputed, so it always shows the previous
        // frame's value. On the very first frame it shows whatever the field held.
        TextProductWorkHeat.text = System.Math.Round(WorkProductHeat, 2) + "/s";
        // Rate per second = ProductHeat × workHeat × effectWorkHeat / 100 × Bonus, so
        // effectWorkHeat scales like a percentage. Example: 2 × 3 × 50 / 100 × 1 = 3 per second.
        // With no workers the rate is 0, and the loop adds nothing.
        WorkProductHeat = Game.GetComponent<game>().ProductHeat * Game.GetComponent<game>().workHeat * Game.GetComponent<game>().effectWorkHeat / 100 * Game.GetComponent<game>().Bonus;

        TextWorkTanks.text = Game.GetComponent<game>().workTanks + " / " + Game.GetComponent<game>().maxWorkTanks;
        TextProductWorkTanks.text = System.Math.Round(WorkProductTanks, 2) + "/s";
        // Tanks, kilns and fluid use the same formula with their own product, worker count and
        // effect, and the same shared Bonus.
        WorkProductTanks = Game.GetComponent<game>().ProductTanks * Game.GetComponent<game>().workTanks * Game.GetComponent<game>().effectWorkTanks / 100 * Game.GetComponent<game>().Bonus;

        TextWorkKilns.text = Game.GetComponent<game>().workKilns + " / " + Game.GetComponent<game>().maxWorkKilns;
        TextProductWorkKilns.text = System.Math.Round(WorkProductKilns, 2) + "/s";
        WorkProductKilns = Game.GetComponent<game>().ProductKilns * Game.GetComponent<game>().workKilns * Game.GetComponent<game>().effectWorkKilns / 100 * Game.GetComponent<game>().Bonus;

        TextWorkFluid.text = Game.GetComponent<game>().workFluid + " / " + Game.GetComponent<game>().maxWorkFluid;
        TextProductWorkFluid.text = System.Math.Round(WorkProductFluid, 2) + "/s";
        WorkProductFluid = Game.GetComponent<game>().ProductFluid * Game.GetComponent<game>().workFluid * Game.GetComponent<game>().effectWorkFluid / 100 * Game.GetComponent<game>().Bonus;
    }

    /// <summary>
    /// While the heat auto panel is shown, adds a tenth of the per-second rate every 0.1 s, so a
    /// rate of 3 gives 0.3 per tick and 3 per second. The loop exits at its first check after the
    /// panel is hidden.
    /// </summary>
    IEnumerator ProductHeat()
    {
        while (AvtoWorkHeatPanel.activeSelf)
        {
            // The cap is tested before adding, so Heat can pass maxHeat by up to one tick. For
            // instance, at 99.9 of 100 with 0.3 per tick it ends at 100.2, and then stops growing.
            if(    Game.GetComponent<game>().Heat < Game.GetComponent<game>().maxHeat)
            {
                Game.GetComponent<game>().Heat += WorkProductHeat / 10;
            }
            // WaitForSeconds counts scaled time, so lowering Time.timeScale slows every production
            // loop with it.
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator ProductTanks()
    {
        while (AvtoWorkTanksPanel.activeSelf)
        {
            // Each tick costs the full per-second rate in heat but makes only a tenth of it in
            // tanks, so one tank unit costs 10 heat. Example: rate 2 gives +0.2 tanks and -2 heat
            // per tick. Heat must be strictly above the cost, and nothing is made once Tanks
            // reaches maxTanks.
            if(Game.GetComponent<game>().Heat > WorkProductTanks && Game.GetComponent<game>().Tanks < Game.GetComponent<game>().maxTanks)
            {
                Game.GetComponent<game>().Tanks += WorkProductTanks / 10;
                Game.GetComponent<game>().Heat -= WorkProductTanks;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator ProductKilns()
    {
        while (AvtoWorkKilnsPanel.activeSelf)
        {
            // Kilns cost ten times the rate in heat per tick for a tenth of the rate made, so one
            // kiln unit costs 100 heat. Example: rate 1 gives +0.1 kilns and -10 heat per tick,
            // and needs Heat above 10.
            if (Game.GetComponent<game>().Heat > WorkProductKilns * 10 && Game.GetComponent<game>().Kilns < Game.GetComponent<game>().maxKilns)
            {
                Game.GetComponent<game>().Kilns += WorkProductKilns / 10;
                Game.GetComponent<game>().Heat -= WorkProductKilns * 10;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator ProductFluid()
    {
        // The fluid rate is read fresh on each pass, so changes to workers or Bonus take effect on
        // the next 0.1 s tick.
        while (AvtoWorkFluidPanel.activeSelf)
        {
            // Fluid uses 1000 heat for each unit it makes. Heat must be above the amount taken,
            // so it never goes below zero.
            if (Game.GetComponent<game>().Heat > WorkProductFluid * 100 && Game.GetComponent<game>().Fluid < Game.GetComponent<game>().maxFluid)
            {
                Game.GetComponent<game>().Fluid += WorkProductFluid / 10;
                Game.GetComponent<game>().Heat -= WorkProductFluid * 100;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}

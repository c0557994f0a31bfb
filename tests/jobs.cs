/*
 * Tests the game scene through the same paths as the example: clicks go through player.Click, time
 * passes through player.Wait, and results are read from object states and from game fields by
 * reflection. xUnit builds a new jobs instance for each test, so the constructor gives each test a
 * fresh game scene. Together the tests cover the loading bar, stage panels, workers, automatic
 * production, status texts and upgrades.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene is shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobs
{
    /// <summary>
    /// These are in the same order as Build creates them, so at the start Headers returns 400, 300,
    /// 200 and 100.
    /// </summary>
    static readonly string[] headers = { "tanksPanel1", "kilnsPanel1", "fluidPanel1", "workPanel" };
    game state;

    // Each test begins from a freshly built game scene, as the example builds it.
    public jobs() => Fresh();

    void Fresh()
    {
        // Begin restores the example's scene builder, which also undoes any wrapped builder left
        // by an earlier test, before the game scene is loaded directly.
        player.Begin();
        Engine.LoadScene("game");
        state = GameObject.Find("Main Camera").GetComponent<game>();
    }

    /// <summary>
    /// Unlike GameObject.Find, this also returns inactive objects.
    /// </summary>
    static GameObject Object(string name) => Engine.objects.Find(o => o.name == name);

    static float[] Headers() => headers.Select(h => Object(h).transform.position.y).ToArray();

    /// <summary>
    /// Int and float fields are both converted to float so that they can be compared in one form.
    /// </summary>
    float Field(string name) => Convert.ToSingle(typeof(game).GetField(name).GetValue(state));

    void Set(string name, object value) => typeof(game).GetField(name).SetValue(state, value);

    /// <summary>
    /// Each stage takes all its clicks before the next stage starts, so earlier stages use up the
    /// shared free workers first.
    /// </summary>
    static void ClickEachStage(string button, int times)
    {
        foreach (var x in player.stages)
        {
            for (int i = 0; i < times; i++)
            {
                player.Click(button + x);
            }
        }
    }

    [Fact]
    public void LoadingBarFillsAtAThirdASecondAndLoadsTheGameWhenFull()
    {
        player.Begin();
        // Fifty frames fill the bar to a third. At 2.9 s the game is not loaded yet, and by 3.1 s
        // it is; the Bar is gone because loading a scene clears the objects.
        player.Wait(1);
        Assert.Equal(1 / 3.0, Object("Bar").GetComponent<Image>().fillAmount, 3);
        player.Wait(1.9);
        Assert.Null(GameObject.Find("Main Camera"));
        player.Wait(0.2);
        Assert.NotNull(GameObject.Find("Main Camera"));
        Assert.Null(Object("Bar"));
    }

    [Fact]
    public void OpeningAStageClosesTheOpenOneAndClosingRestoresTheHeaders()
    {
        var start = new float[] { 400, 300, 200, 100 };
        // Opening Heat moves all four headers down by 44. Opening any other stage moves only the
        // headers below it down by 48.
        var open = new Dictionary<string, float[]>
        {
            ["Heat"] = new float[] { 356, 256, 156, 56 },
            ["Tanks"] = new float[] { 400, 252, 152, 52 },
            ["Kilns"] = new float[] { 400, 300, 152, 52 },
            ["Fluid"] = new float[] { 400, 300, 200, 52 },
        };
        foreach (var first in player.stages)
        {
            foreach (var then in player.stages)
            {
                Fresh();
                player.Click("Open" + first);
                Assert.Equal(open[first], Headers());
                player.Click("Open" + then);
                // A stage counts as shown only when both its Panel2 and its Panel3 are active.
                var shown = player.stages.Where(x => Object(x.ToLower() + "Panel2").activeSelf && Object(x.ToLower() + "Panel3").activeSelf);
                // Clicking the open stage again closes it. Clicking another stage leaves only that
                // one open, with its own layout.
                Assert.Equal(first == then ? new string[0] : new[] { then }, shown);
                Assert.Equal(first == then ? start : open[then], Headers());
                if (first != then)
                {
                    player.Click("Open" + then);
                    Assert.Equal(start, Headers());
                }
            }
        }
    }

    [Fact]
    public void WorkersAreAddedUnderTheCapWhileFreeAndRemovedDownToZero()
    {
        ClickEachStage("ButtonAddWork", 3);
        // With a cap of 2 per stage and 5 free workers, Heat and Tanks get 2 each, Kilns gets 1
        // and Fluid none. MaxWork is expected to fall along with Work.
        Assert.Equal(new float[] { 2, 2, 1, 0 }, player.stages.Select(x => Field("work" + x)));
        Assert.Equal(0, state.Work);
        Assert.Equal(0, state.MaxWork);
        ClickEachStage("ButtonRemoveWork", 3);
        Assert.Equal(new float[] { 0, 0, 0, 0 }, player.stages.Select(x => Field("work" + x)));
        Assert.Equal(5, state.Work);
        Assert.Equal(5, state.MaxWork);
    }

    [Fact]
    public void AutoHeatProducesAtTheShownRateUpToItsCapUntilSwitchedOff()
    {
        player.Click("ButtonAddWorkHeat");
        player.Click("ButtonStatusWorkHeat");
        Assert.True(Object("AvtoWorkHeatPanel").activeSelf && Object("TextStatusWorkHeatOn").activeSelf && state.HeatWork);
        Assert.False(Object("NotAvtoWorkHeatPanel").activeSelf || Object("TextStatusWorkHeatOff").activeSelf);
        player.Wait(10);
        Assert.Equal("0.1/s", Object("TextProductWorkHeat").GetComponent<Text>().text);
        Assert.Equal(1, state.Heat, 2);
        // Since 99.995 is still under the cap of 100, one more 0.01 step is added, giving 100.005,
        // and production then stops.
        state.Heat = 99.995f;
        player.Wait(1);
        Assert.Equal(100.005, state.Heat, 3);
        player.Click("ButtonStatusWorkHeat");
        Assert.False(Object("AvtoWorkHeatPanel").activeSelf || Object("TextStatusWorkHeatOn").activeSelf || state.HeatWork);
        Assert.True(Object("NotAvtoWorkHeatPanel").activeSelf && Object("TextStatusWorkHeatOff").activeSelf);
        state.Heat = 5;
        player.Wait(1);
        Assert.Equal(5, state.Heat);
        // Off and on again within a tick leaves one loop running.
        player.Click("ButtonStatusWorkHeat");
        player.Wait(0.04);
        player.Click("ButtonStatusWorkHeat");
        player.Click("ButtonStatusWorkHeat");
        player.Wait(10);
        // Over about 10.04 s the gain is 1.02, the rate of a single loop; two loops would give
        // about 7.
        Assert.Equal(6.02, state.Heat, 2);
        // A scene that opens with auto on runs one loop, though every worker button carries Work.
        var build = Engine.sceneBuilder;
        // The builder stays wrapped for the rest of this test; the next test's Begin replaces it.
        Engine.sceneBuilder = scene =>
        {
            build(scene);
            Object("NotAvtoWorkHeatPanel").SetActive(false);
            Object("AvtoWorkHeatPanel").SetActive(true);
        };
        Engine.LoadScene("game");
        state = GameObject.Find("Main Camera").GetComponent<game>();
        player.Click("ButtonAddWorkHeat");
        player.Wait(10);
        Assert.Equal(1, state.Heat, 2);
    }

    [Fact]
    public void AutoTanksKilnsAndFluidTurnHeatIntoUnitsAboveTheirThresholdAndUnderTheirCap()
    {
        // The second value is the heat spent per unit made. The third is a heat level at which no
        // conversion happens.
        foreach (var (x, heatPerUnit, threshold) in new[] { ("Tanks", 10f, 0.1f), ("Kilns", 100f, 1f), ("Fluid", 1000f, 10f) })
        {
            Fresh();
            state.Heat = 200;
            player.Click("ButtonAddWork" + x);
            player.Click("ButtonStatusWork" + x);
            player.Wait(1);
            // One second makes 0.1 unit and spends 0.1 times the heat per unit; for Kilns, 200
            // falls to 190.
            Assert.Equal(0.1, Field(x), 4);
            Assert.Equal(200 - 0.1 * heatPerUnit, state.Heat, 2);
            state.Heat = threshold;
            player.Wait(1);
            Assert.Equal(threshold, state.Heat);
            state.Heat = 200;
            // A stage already at its cap spends no heat.
            Set(x, Field("max" + x));
            player.Wait(1);
            Assert.Equal(200, state.Heat);
        }
    }

    [Fact]
    public void StatusTextsShowWorkersOfCapAndTheRoundedRate()
    {
        // With one worker each, the expected rates equal effect / 100 × Bonus: for 100, 200, 300
        // and 400 that gives 0.333, 0.667, 1 and 1.333. They are shown to two places without
        // trailing zeros.
        state.Bonus = 1 / 3f;
        var effect = 100;
        foreach (var x in player.stages)
        {
            player.Click("ButtonAddWork" + x);
            Set("effectWork" + x, effect);
            effect += 100;
        }
        // Two frames give Update a chance to write the texts.
        player.Wait(0.04);
        Assert.Equal(new[] { "1 / 2", "1 / 2", "1 / 2", "1 / 2" }, player.stages.Select(x => Object("TextWork" + x).GetComponent<Text>().text));
        Assert.Equal(new[] { "0.33/s", "0.67/s", "1/s", "1.33/s" }, player.stages.Select(x => Object("TextProductWork" + x).GetComponent<Text>().text));
    }

    [Fact]
    public void UpgradesSpendTheirCurrencyRaiseTheirLevelAndScaleTheirValues()
    {
        state.Heat = state.Tanks = state.Kilns = state.Fluid = 1000;
        var max = new Dictionary<string, float> { ["Heat"] = 115, ["Tanks"] = 23, ["Kilns"] = 56, ["Fluid"] = 56 };
        foreach (var x in player.stages)
        {
            foreach (var kind in new[] { "Time", "Max", "MaxWork", "EffectWork" })
            {
                player.Click("Button" + kind + x + "Up");
                Assert.Equal(1, Field("level" + kind + x));
            }
            // After one level of each upgrade, for example, costTime goes from 100 to 115 and time
            // from 10 to 9.2. The max value is different for each stage.
            Assert.Equal(new[] { 115, 9.2, 1.08, 11.5, max[x], 15, 3, 14, 11 },
                new[] { "costTime", "time", "Product", "costMax", "max", "costMaxWork", "maxWork", "costEffectWork", "effectWork" }
                    .Select(f => Math.Round(Field(f + x), 4)));
        }
        Assert.Equal(new float[] { 600, 960, 960, 960 }, new[] { state.Heat, state.Tanks, state.Kilns, state.Fluid });
        // Small values still grow by at least one.
        foreach (var x in player.stages)
        {
            Set("effectWork" + x, 4);
            Set("max" + x, 6);
            player.Click("ButtonEffectWork" + x + "Up");
            player.Click("ButtonMax" + x + "Up");
            // An effect of 4 and a cap of 6 each still rise by one, to 5 and 7.
            Assert.Equal(new float[] { 5, 7 }, new[] { Field("effectWork" + x), Field("max" + x) });
        }
    }
}

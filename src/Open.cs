/*
 * Runs an accordion of four collapsible sections (heat, tanks, kilns and fluid) stacked above a
 * work panel. Each section shows its content through a pair of panels, its 2 and 3 panels, and
 * while it is open the 1 panels and workPanel below it are pushed down. Each header button carries
 * this component, and OpenClick picks the section from that button's GameObject name. A click
 * first undoes the downward shift of whichever other section is open, then toggles the clicked
 * section, closes the rest, and shifts the items below by the clicked section's height. Heat
 * pushes by 44 units and every other section by 48, and because each move is relative, the layout
 * stays aligned only while sections change through this method, starting from a layout that
 * matches the active flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class Open : MonoBehaviour
{
    /// <summary>
    /// Nothing here assigns these, so each must be set on the component. A section's 2 and 3 panels
    /// are always toggled together and must start in the same active state. The 1 panels and
    /// workPanel are only ever moved, never shown or hidden, and the order in which they push one
    /// another is heat, tanks, kilns, fluid, then work.
    /// </summary>
    public GameObject heatPanel2, heatPanel3, tanksPanel1, tanksPanel2, tanksPanel3, kilnsPanel1, kilnsPanel2, kilnsPanel3, fluidPanel1, fluidPanel2, fluidPanel3, workPanel;
    
    public void OpenClick()
    {
        // The name of the GameObject this component sits on selects the section. A name that
        // matches no case leaves every panel unchanged.
        switch (gameObject.name)
        {
            case "OpenHeat":
                // Heat is toggled before the other sections are checked. That is harmless here,
                // because the undo steps that follow look only at the tanks, kilns and fluid
                // panels.
                heatPanel2.SetActive(!heatPanel2.activeSelf);
                heatPanel3.SetActive(!heatPanel3.activeSelf);

                // Undo the shift that an open tanks section applied. It had pushed kilns, fluid
                // and work down by 48, so they move back up 48 before that section is closed
                // below.
                if (tanksPanel2.activeSelf)
                {
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 48, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                // Each case closes every section but its own, so if all changes came through this
                // method at most one other section is open, and only one of these undo blocks
                // runs.
                if (kilnsPanel2.activeSelf)
                {
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                if (fluidPanel2.activeSelf)
                { 
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }

                // The other sections are closed only after their shifts are undone. Closing them
                // first would make the activeSelf checks above miss them and leave their offsets
                // in place.
                tanksPanel2.SetActive(false);
                tanksPanel3.SetActive(false);
                kilnsPanel2.SetActive(false);
                kilnsPanel3.SetActive(false);
                fluidPanel2.SetActive(false);
                fluidPanel3.SetActive(false);

                // heatPanel2 now holds the new state. If it was opened, the three headers below
                // and workPanel drop 44; if it was closed, they rise 44. Example: from all closed,
                // opening heat moves workPanel by -44, and clicking heat again brings it back by
                // +44.
                if (heatPanel2.activeSelf)
                {
                    tanksPanel1.transform.position = new Vector3(tanksPanel1.transform.position.x, tanksPanel1.transform.position.y - 44, tanksPanel1.transform.position.z);
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y - 44, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y - 44, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y - 44, workPanel.transform.position.z);
                }
                else
                {
                    tanksPanel1.transform.position = new Vector3(tanksPanel1.transform.position.x, tanksPanel1.transform.position.y + 44, tanksPanel1.transform.position.z);
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 44, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 44, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 44, workPanel.transform.position.z);
                }
                break;
            case "OpenTanks":
                // An open heat section is undone here, before heat is hidden further down, because
                // once hidden this check could no longer see it. Its undo moves tanksPanel1 as
                // well, since heat sits above tanks.
                if (heatPanel2.activeSelf)
                {
                    tanksPanel1.transform.position = new Vector3(tanksPanel1.transform.position.x, tanksPanel1.transform.position.y + 44, tanksPanel1.transform.position.z);
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 44, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 44, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 44, workPanel.transform.position.z);
                }
                // Tanks' own open state is not undone at this point. The shift after the toggle
                // reads the new state and moves the items either way.
                if (kilnsPanel2.activeSelf)
                {
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                if (fluidPanel2.activeSelf)
                {
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }

                // Toggle tanks, then close every other section whose shift has just been undone.
                tanksPanel2.SetActive(!tanksPanel2.activeSelf);
                tanksPanel3.SetActive(!tanksPanel3.activeSelf);
                heatPanel2.SetActive(false);
                heatPanel3.SetActive(false);
                kilnsPanel2.SetActive(false);
                kilnsPanel3.SetActive(false);
                fluidPanel2.SetActive(false);
                fluidPanel3.SetActive(false);

                // Example: with heat open, OpenTanks first raises the four items 44, then opens
                // tanks and drops kilns, fluid and work 48. That leaves tanksPanel1 at its
                // all-closed spot and workPanel 48 below its own.
                if (tanksPanel2.activeSelf)
                {
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y - 48, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y - 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y - 48, workPanel.transform.position.z);
                }
                else
                {
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 48, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                break;
            case "OpenKilns":
                if (heatPanel2.activeSelf)
                {
                    tanksPanel1.transform.position = new Vector3(tanksPanel1.transform.position.x, tanksPanel1.transform.position.y + 44, tanksPanel1.transform.position.z);
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 44, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 44, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 44, workPanel.transform.position.z);
                }
                // Kilns follows the same pattern as tanks. An open tanks section had moved
                // kilnsPanel1 too, so kilnsPanel1 rises back up with the items below it.
                if (tanksPanel2.activeSelf)
                {
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 48, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                if (fluidPanel2.activeSelf)
                {
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }

                kilnsPanel2.SetActive(!kilnsPanel2.activeSelf);
                kilnsPanel3.SetActive(!kilnsPanel3.activeSelf);
                heatPanel2.SetActive(false);
                heatPanel3.SetActive(false);
                tanksPanel2.SetActive(false);
                tanksPanel3.SetActive(false);
                fluidPanel2.SetActive(false);
                fluidPanel3.SetActive(false);

                // An open kilns section pushes only fluid and work down 48. tanksPanel1 and
                // kilnsPanel1 keep their places, because they sit above it.
                if (kilnsPanel2.activeSelf)
                {
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y - 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y - 48, workPanel.transform.position.z);
                }
                else
                {
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                break;
            case "OpenFluid":
                if (heatPanel2.activeSelf)
                {
                    tanksPanel1.transform.position = new Vector3(tanksPanel1.transform.position.x, tanksPanel1.transform.position.y + 44, tanksPanel1.transform.position.z);
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 44, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 44, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 44, workPanel.transform.position.z);
                }
                if (tanksPanel2.activeSelf)
                {
                    kilnsPanel1.transform.position = new Vector3(kilnsPanel1.transform.position.x, kilnsPanel1.transform.position.y + 48, kilnsPanel1.transform.position.z);
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                if (kilnsPanel2.activeSelf)
                {
                    fluidPanel1.transform.position = new Vector3(fluidPanel1.transform.position.x, fluidPanel1.transform.position.y + 48, fluidPanel1.transform.position.z);
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                // Unlike the other cases, fluid shifts before it is toggled, so this test reads
                // the old state. Open means it is about to close, so workPanel rises 48; closed
                // means it is about to open, so workPanel drops 48.
                if (fluidPanel2.activeSelf)
                {
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y + 48, workPanel.transform.position.z);
                }
                else
                {
                    workPanel.transform.position = new Vector3(workPanel.transform.position.x, workPanel.transform.position.y - 48, workPanel.transform.position.z);
                }

                // Fluid's open state moves only workPanel, the one item below it, so nothing else
                // needs shifting after the toggle.
                fluidPanel2.SetActive(!fluidPanel2.activeSelf);
                fluidPanel3.SetActive(!fluidPanel3.activeSelf);
                heatPanel2.SetActive(false);
                heatPanel3.SetActive(false);
                tanksPanel2.SetActive(false);
                tanksPanel3.SetActive(false);
                kilnsPanel2.SetActive(false);
                kilnsPanel3.SetActive(false);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;
public class load : MonoBehaviour
{
    public bool  LoadTimer;
    public Image Bar;
    // Start is called before the first frame update
    void Start()
    {
        LoadTimer = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (LoadTimer)
        {
            Bar.fillAmount += 1f / 3f * Time.deltaTime;
            // Unity clamps fillAmount to the 0 to 1 range, so the sum stops at exactly 1 and this
            // equality test can succeed.
            if (Bar.fillAmount == 1)
            {
                // Only runs once the bar reads exactly full; at 1/3 per second that takes about
                // three seconds.
                Application.LoadLevel("game");
                Bar.fillAmount = 0;
                LoadTimer = false;
            }
        }
    }
}

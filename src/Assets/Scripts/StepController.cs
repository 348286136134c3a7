/*
 * Counts steps from the accelerometer and estimates the calories each step burns; one instance
 * lives on across scenes through the static field. FixedUpdate follows the acceleration magnitude
 * with a fast and a slow low-pass filter. It counts a step when the fast one rises 0.15 above the
 * slow one, then waits for the gap to fall below 0.005. countSpeed seeds stepBurn and schedules
 * CountStepBurn every 60 seconds, which rates that minute's steps against the user's weight.
 */
using UnityEngine;

public class StepController : MonoBehaviour {

    public static StepController stepController;

    public int stepCounter;

    private float curAcc;
    private float avgAcc;
    private bool stateH;
	private int stepAnalyze; 

    public float stepBurn;


 
    /// <summary>
    /// The gap between the two thresholds keeps one jolt from being counted twice.
    /// </summary>
    private float loLim = 0.005f,

            hiLim = 0.15f;

    /// <summary>
    /// Multiplied by the default fixed step of 0.02 s, these give Lerp factors of 0.2 and 0.002.
    /// </summary>
    private float fHigh = 10.0f,
            fLow = 0.1f;


    // Use this for initialization
    void Awake()
    {
        if (stepController == null)
        {
                DontDestroyOnLoad(gameObject);
                stepController = this;
        }
        else if (stepController != this)
        {
            Destroy(gameObject);
        }
        // Seeds the slow average with the current reading; starting it from 0 would make the
        // difference large and count false steps.
        avgAcc = Input.acceleration.magnitude;
    }

    void FixedUpdate()
    {

        curAcc = Mathf.Lerp(curAcc, Input.acceleration.magnitude, Time.deltaTime * fHigh);
        avgAcc = Mathf.Lerp(avgAcc, Input.acceleration.magnitude, Time.deltaTime * fLow);
        float accDiff = curAcc - avgAcc;

        if (!stateH)
        {
            if (accDiff > hiLim)
            {
                stateH = true;
				stepCounter++;

				
            }
        }
        else
        {
            if (accDiff < loLim)
            {
                stateH = false;
            }
        }
    }

    void CountStepBurn()
    {
        Debug.Log("Call Invoke");
		int delta = stepCounter-stepAnalyze; 
        if (delta > 0 && delta <= 88)
        {
            // Calories per minute are the weight times a factor picked by the minute's step count,
            // spread over those steps. Weight 70 and 150 steps pick 9.4, so 70×9.4/60/150 ≈ 0.073
            // per step. A count of 0 or above 400 leaves stepBurn unchanged.
            stepBurn = DataController.dataController.weight* 5.8F / 60 / delta;
        }
        else if (delta > 88 && delta <= 100)
        {
            stepBurn = DataController.dataController.weight* 6.7F / 60 /delta;
        }
        else if (delta > 100 && delta <= 133)
        {
            stepBurn =DataController.dataController.weight* 8.8F / 60 / delta;
        }
        else if (delta > 133 && delta <= 167)
        {
            stepBurn = DataController.dataController.weight* 9.4F / 60 / delta;
        }
        else if (delta > 167 && delta <= 200)
        {
            stepBurn =DataController.dataController.weight* 10F / 60 / delta;
        }
        else if (delta > 200 && delta <= 250)
        {
            stepBurn =DataController.dataController.weight* 13F / 60 /delta;
        }
        else if (delta > 250 && delta <= 300)
        {
            stepBurn = DataController.dataController.weight* 17F / 60 / delta;
        }
        else if (delta > 300 && delta <= 333)
        {
            stepBurn = DataController.dataController.weight*40F / 60/ delta;
        }
        else if (delta > 333 && delta <= 400)
        {
            stepBurn = DataController.dataController.weight* 90F / 60 / delta;
        }
        // The baseline moves on in every case, so the next minute counts only its own steps.
        stepAnalyze = stepCounter;
        
        Debug.Log("StepBurn: "+ stepBurn );
          
    }

	public void countSpeed()
	{
		// Until the first minute is measured, it uses the value for 167 steps, e.g. 70×9.4/60/167
		// ≈ 0.066 for weight 70.
		stepBurn = DataController.dataController.weight* 9.4F / 60/ 167;
		stepAnalyze = stepCounter;
		// Cancelling first stops repeated Starts from stacking schedules; the first recount comes
		// 60 seconds after the start.
		CancelInvoke ("CountStepBurn");
		InvokeRepeating ("CountStepBurn", 60, 60);
	}
}

/*
 * Keeps the player's settings and running totals in a single surviving instance and copies them to
 * and from PlayerPrefs under keys named like the fields. Initialize sets first values, picks the
 * language index from the system language and saves them. Open reads every value back, and Save
 * writes every value out.
 */
using UnityEngine;

public class DataController : MonoBehaviour {

    /// <summary>
    /// Set by the first instance's Awake. A later instance destroys its own GameObject, so this
    /// keeps pointing at the first one.
    /// </summary>
    public static DataController dataController;

    public int userCircles;
    public int weight;
    public int userLanguageIndex;
    public int trainingWithCircles;
    public int globalSteps;
    public int globalCircles;
    public float globalTime;
    public float globalCalories;
    public float bestTime;
    public float allTime;

    void Awake()
    {
        if (dataController == null)
        {
            DontDestroyOnLoad(gameObject);
            dataController = this;
        }
        else if (dataController != this)
        {
            Destroy(gameObject);
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt("userCircles", userCircles);
        PlayerPrefs.SetInt("weight", weight);
        PlayerPrefs.SetInt("userLanguageIndex", userLanguageIndex);
        PlayerPrefs.SetInt("trainingWithCircles", trainingWithCircles);
        PlayerPrefs.SetInt("globalSteps", globalSteps);
        PlayerPrefs.SetInt("globalCircles", globalCircles);
        PlayerPrefs.SetFloat("globalTime", globalTime);
        PlayerPrefs.SetFloat("globalCalories", globalCalories);
        PlayerPrefs.SetFloat("bestTime", bestTime);
        PlayerPrefs.SetFloat("allTime", allTime);
    }

    public void Open()
    {
        // A key that was never saved reads as PlayerPrefs' default of 0, so Open before any Save
        // gives all zeros, including weight and language index 0.
        userCircles = PlayerPrefs.GetInt("userCircles");
        weight = PlayerPrefs.GetInt("weight");
        userLanguageIndex = PlayerPrefs.GetInt("userLanguageIndex");
        trainingWithCircles = PlayerPrefs.GetInt("trainingWithCircles");
        globalSteps = PlayerPrefs.GetInt("globalSteps");
        globalCircles = PlayerPrefs.GetInt("globalCircles");
        globalTime = PlayerPrefs.GetFloat("globalTime");
        globalCalories = PlayerPrefs.GetFloat("globalCalories");
        bestTime = PlayerPrefs.GetFloat("bestTime");
        allTime = PlayerPrefs.GetFloat("allTime");
    }

    public void Initialize()
    {
        userCircles = 5;
        weight = 70;
        trainingWithCircles = 0;
        globalSteps = 0;
        globalCircles = 0;
        globalTime = 0;
        globalCalories = 0;
        bestTime = 0;
        allTime = 0;
        // The index is 1 for Russian, 2 for Ukrainian and 0 for every other system language.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                userLanguageIndex = 1;
                break;
            case SystemLanguage.Ukrainian:
                userLanguageIndex = 2;
                break;
            default:
                userLanguageIndex = 0;
                break;
        }
        // Saving here means a later Open reads these first values and not zeros.
        Save();
    }
}

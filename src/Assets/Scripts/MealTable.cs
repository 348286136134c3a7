/*
 * Keeps a single MealTable alive across scene loads: the first instance registers itself in the
 * static field, and later duplicates destroy their GameObject.
 */
using UnityEngine;

public class MealTable : MonoBehaviour {

    public static MealTable mealTable;

    

	// Use this for initialization
    void Awake()
    {
        if (mealTable == null)
        {
            DontDestroyOnLoad(gameObject);
            mealTable = this;
        }
        else if (mealTable != this)
        {
            Destroy(gameObject);
        }
    }


}

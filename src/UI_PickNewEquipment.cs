using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the pool of offerable equipment and rolls up to three distinct entries from it.
/// </summary>
public class UI_PickNewEquipment : MonoBehaviour
{
    public void SetRandomOptions()
    {
        // Clears old picks first so that a smaller pool leaves the unused slots null instead of
        // keeping stale options.
        Pick1 = null;
        Pick2 = null;
        Pick3 = null;
        // An empty pool yields three null options.
        if (AllAvailableEquipment.Count == 0) { return; }
        //set random via random range
        //set range equal to number of items in equipmentList

        RandomNum1 = Random.Range(0, AllAvailableEquipment.Count);
        Pick1 = AllAvailableEquipment[RandomNum1];

        if(AllAvailableEquipment.Count > 1)
        {
            RandomNum2 = Random.Range(0, AllAvailableEquipment.Count);
            // Rerolls until distinct. With two entries left, each try has a one in two chance to
            // repeat.
            while (RandomNum2 == RandomNum1)
            {//if rand equals one of the previous, reset it till rand isn't the same at one
                RandomNum2 = Random.Range(0, AllAvailableEquipment.Count);
            }
            Pick2 = AllAvailableEquipment[RandomNum2];
            // A third pick needs at least three entries, otherwise the distinct loop below could
            // never end.
            if (AllAvailableEquipment.Count > 2)
            {
                RandomNum3 = Random.Range(0, AllAvailableEquipment.Count);
                while (RandomNum3 == RandomNum1 || RandomNum3 == RandomNum2)
                {//if rand equals one of the previous, reset it till rand isn't the same at one
                    RandomNum3 = Random.Range(0, AllAvailableEquipment.Count);
                }
                Pick3 = AllAvailableEquipment[RandomNum3];
            }
        }
    }

    public GameObject GetOption1()
    {
        return Pick1;
    }

    public GameObject GetOption2()
    {
        return Pick2;
    }

    public GameObject GetOption3()
    {
        return Pick3;
    }

    public int GetIndexofOption1()
    {
        return RandomNum1;
    }

    public int GetIndexofOption2()
    {
        return RandomNum2;
    }

    public int GetIndexofOption3()
    {
        return RandomNum3;
    }

    /// <summary>
    /// Index must come from the latest roll; later entries shift down by one.
    /// </summary>
    public void RemoveFromOptions(int indexToRemove)
    {
        //remove from list so it isn't offered again
        AllAvailableEquipment.RemoveAt(indexToRemove);
    }

    [SerializeField] List<GameObject> AllAvailableEquipment = new List<GameObject>();
    [SerializeField] GameObject Pick1;
    [SerializeField] GameObject Pick2;
    [SerializeField] GameObject Pick3;
    [SerializeField] int RandomNum1;
    [SerializeField] int RandomNum2;
    [SerializeField] int RandomNum3;
}

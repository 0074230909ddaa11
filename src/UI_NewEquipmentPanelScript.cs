/*
 * Offers up to three random equipment or stat-boost choices and applies the one the player clicks.
 * Start registers the panel with UIManager and hides it. OpenChoicePanels then has
 * UI_PickNewEquipment roll options and wires each filled panel's image, text and button. A click
 * on a weapon or accessory instantiates the offered object, hands the copy to the player's attack
 * or item slots, drops it from the generator's pool and updates the equipment display; any other
 * type runs the stat boost's OnPick instead. Every choice ends by starting the next wave.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EnumNames;
using Interfaces;

public class UI_NewEquipmentPanelScript : MonoBehaviour
{
    [SerializeField] GameObject Choice1Panel;
    [SerializeField] GameObject Choice2Panel;
    [SerializeField] GameObject Choice3Panel;

    /// <summary>
    /// Keeps the instantiated copies of picked weapons and accessories; index is the next free slot
    /// and advances only when one is spawned, so stat-boost picks leave it unchanged.
    /// </summary>
    GameObject[] SpawnedEquipmentList = new GameObject[20];
   
    int index;
  
    [SerializeField] UI_PickNewEquipment RandomChoiceGenerator;

    // Start is called before the first frame update
    void Start()
    {
        // Registers with UIManager while the object is still active, then hides the panel until it
        // is opened.
        UIManager.Instance.SetEquipmentSelection(this.gameObject);
        this.gameObject.SetActive(false);
     }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenChoicePanels()
    {
        // Listeners from the previous opening are cleared first. AddListener stacks, so without
        // this a click would also run choices wired on earlier openings. A panel whose option is
        // null is left with no listener, so its button does nothing.
        ResetButtonListeners();
        // Rerolls the options; each getter returns null when the pool had too few entries, e.g.
        // with two items left only options 1 and 2 are filled.
        RandomChoiceGenerator.SetRandomOptions();
        if (RandomChoiceGenerator.GetOption1() != null)
        {//assigns too button class to set its variables for image and description
            Choice1Panel.GetComponent<OptionPanel>().GetImage().sprite = RandomChoiceGenerator.GetOption1().GetComponent<IEquipment>().GetImage();
            Choice1Panel.GetComponent<OptionPanel>().GetDiscriptionBox().text = RandomChoiceGenerator.GetOption1().GetComponent<IEquipment>().GetDiscription();
            Choice1Panel.GetComponent<OptionPanel>().GetButton().onClick.AddListener(() => { ButtonChoice1(); });
        }

        if (RandomChoiceGenerator.GetOption2() != null)
        {
            Choice2Panel.GetComponent<OptionPanel>().GetImage().sprite = RandomChoiceGenerator.GetOption2().GetComponent<IEquipment>().GetImage();
            Choice2Panel.GetComponent<OptionPanel>().GetDiscriptionBox().text = RandomChoiceGenerator.GetOption2().GetComponent<IEquipment>().GetDiscription();
            Choice2Panel.GetComponent<OptionPanel>().GetButton().onClick.AddListener(() => { ButtonChoice2(); });
        }

        if (RandomChoiceGenerator.GetOption3() != null)
        {
            Choice3Panel.GetComponent<OptionPanel>().GetImage().sprite = RandomChoiceGenerator.GetOption3().GetComponent<IEquipment>().GetImage();
            Choice3Panel.GetComponent<OptionPanel>().GetDiscriptionBox().text = RandomChoiceGenerator.GetOption3().GetComponent<IEquipment>().GetDiscription();
            Choice3Panel.GetComponent<OptionPanel>().GetButton().onClick.AddListener(() => { ButtonChoice3(); });
        }
    }

    void ButtonChoice1()
    {
        // The type decides the path: weapons go to attack slots, accessories to item slots, and
        // anything else is treated as a stat boost.
        if (RandomChoiceGenerator.GetOption1().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Weapon) 
        { 
            // A copy is instantiated so the player owns its own object while the offered one stays
            // in the generator untouched.
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption1());
            LevelManager.Instance.GetPlayer().GetPlayerAttackSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            // Removes by the index rolled in the last SetRandomOptions, so it must run before the
            // options are rolled again; the picked entry is then never offered in later rolls.
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption1());
            // GetOption1 still returns the offered object after removal, since RemoveFromOptions
            // only changes the pool, so the display is given the offered object rather than the
            // spawned copy.
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetAttackSlotDisplay(RandomChoiceGenerator.GetOption1());
            index++;
        }
          
        else if (RandomChoiceGenerator.GetOption1().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Assessory)
        {
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption1());
            LevelManager.Instance.GetPlayer().GetPlayerItemSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption1());
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetDefenceSlotDisplay(RandomChoiceGenerator.GetOption1());
            index++;
        }
        else
        { //stat boost
            // OnPick runs on the offered object itself without instantiating it, and nothing is
            // removed from the pool, so the same boost can be offered again.
            RandomChoiceGenerator.GetOption1().GetComponent<StatBoostBase>().OnPick();
        }
        // Every branch reaches this, so any choice starts the next wave.
        WaveManager.Instance.StartWave();
    }

    void ButtonChoice2()
    {
        // Same steps as ButtonChoice1, using the second option and its rolled index.
        if(RandomChoiceGenerator.GetOption2().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Weapon)
        {
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption2());
            LevelManager.Instance.GetPlayer().GetPlayerAttackSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption2());
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetAttackSlotDisplay(RandomChoiceGenerator.GetOption2());
            index++;
        }

        else if (RandomChoiceGenerator.GetOption2().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Assessory)
        {
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption2());
            LevelManager.Instance.GetPlayer().GetPlayerItemSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption2());
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetDefenceSlotDisplay(RandomChoiceGenerator.GetOption2());
            index++;
        }
        else
        {
            //stat boost
            RandomChoiceGenerator.GetOption2().GetComponent<StatBoostBase>().OnPick();
        }
        WaveManager.Instance.StartWave();
    }

    void ButtonChoice3()
    {
        // Same steps as ButtonChoice1, using the third option and its rolled index.
        if (RandomChoiceGenerator.GetOption3().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Weapon)
        {
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption3());
            LevelManager.Instance.GetPlayer().GetPlayerAttackSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption3());
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetAttackSlotDisplay(RandomChoiceGenerator.GetOption3());
            index++;
        }

        else if (RandomChoiceGenerator.GetOption3().GetComponent<IEquipment>().GetEquipmentType() == EnumNames.Equipment_Type.Assessory)
        {
            SpawnedEquipmentList[index] = Instantiate(RandomChoiceGenerator.GetOption3());
            LevelManager.Instance.GetPlayer().GetPlayerItemSlots().AddToEquipmentList(SpawnedEquipmentList[index]);
            RandomChoiceGenerator.RemoveFromOptions(RandomChoiceGenerator.GetIndexofOption3());
            UIManager.Instance.GetEquipmentDisplay().GetComponent<UI_Display_Equipment>().SetDefenceSlotDisplay(RandomChoiceGenerator.GetOption3()); 
            index++;
        }
        else
        {
            //stat boost
            RandomChoiceGenerator.GetOption3().GetComponent<StatBoostBase>().OnPick();
        }
        WaveManager.Instance.StartWave();
    }

    void ResetButtonListeners()
    {
        // RemoveAllListeners clears only listeners added from script, so onClick entries set in
        // the Inspector are kept.
        Choice1Panel.GetComponent<OptionPanel>().GetButton().onClick.RemoveAllListeners();
        Choice2Panel.GetComponent<OptionPanel>().GetButton().onClick.RemoveAllListeners();
        Choice3Panel.GetComponent<OptionPanel>().GetButton().onClick.RemoveAllListeners();
    }

}

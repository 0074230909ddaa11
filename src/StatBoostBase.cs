using Interfaces;
using UnityEngine;

/// <summary>
/// base class for classes that provide a boost once picked up
/// </summary>
public class StatBoostBase : MonoBehaviour, IEquipment
{
    //type of equipment, easy distinction from attribute_increasers and other kinds of equipments
    private EnumNames.Equipment_Type equipmentType;

    [SerializeField]
    private Sprite EquipmentImage;
    /// <summary>
    /// TextArea only makes the inspector field multi-line.
    /// </summary>
    [SerializeField,TextArea]
    private string Discription;

    private void Start()
    {
        
    }

    //get the image of the equipment
    public Sprite GetImage()
    {
        return EquipmentImage;
    }

    //getter for the equipment type
    public EnumNames.Equipment_Type GetEquipmentType()
    {
        // equipmentType is never assigned in this class, so this returns the enum's default value.
        return equipmentType;
    }
    
    //do nothing, if the function is accessed through the parent pointer, it will default to this empty function
    public virtual void OnPick()
    {
    }

    public string GetDiscription()
    {
        return Discription;
    }

    //empty function for the interface, unable to upgrade attribute increasers
    public void Upgrade() { }

    /// <summary>
    /// Upgrade and IncreaseLevel do nothing, which matches CanUpgrade always returning false.
    /// </summary>
    public void IncreaseLevel() { }

    // this item is unable to be upgraded
    public bool CanUpgrade()
    {
        return false;
    }
}

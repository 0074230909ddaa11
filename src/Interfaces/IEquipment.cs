/*
 * Defines the contract for equipment items: image, type, description, plus upgrade and level
 * operations.
 */
using UnityEngine;
using EnumNames;

namespace Interfaces
{ 
    public interface IEquipment
    {
        Sprite GetImage();
        Equipment_Type GetEquipmentType();
        string GetDiscription();
        void Upgrade();
        void IncreaseLevel();
        bool CanUpgrade();

    }
}

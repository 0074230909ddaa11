using UnityEngine;

namespace EnumNames
{
    /// <summary>
    /// Equipment types for items
    /// </summary>
    public enum Equipment_Type
    {
        /// <summary>
        /// Boosts health or speed
        /// </summary>
        StatBoost,
        /// <summary>
        /// This is a weapon
        /// </summary>
        Weapon,
        /// <summary>
        /// Special buffs
        /// </summary>
        Assessory,
        /// <summary>
        /// invaild selection
        /// </summary>
        Invaild
    }
}

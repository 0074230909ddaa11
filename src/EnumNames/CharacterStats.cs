using UnityEngine;

namespace EnumNames
{
    /// <summary>
    /// Serializable so Unity shows these fields in the Inspector and saves them with the owning
    /// object; set the base values there before Init runs.
    /// </summary>
    [System.Serializable]
    public class CharacterStats
    {
        /// <summary>
        /// The base health of the character
        /// </summary>
        public int Base_Health;
        /// <summary>
        /// The max health of the character
        /// </summary>
        public int Current_Max_Health;
        /// <summary>
        /// The current health of the character
        /// </summary>
        public int Current_Health;
        /// <summary>
        /// The base speed of the character
        /// </summary>
        public float Base_Speed;
        /// <summary>
        /// The current speed of the character
        /// </summary>
        public float Current_Speed;
        public float Current_Speed_Mod;
        /// <summary>
        /// Initializes the stats to the base, should only be called once
        /// </summary>
        public void Init()
        {
            // Init copies base values into every current stat, overwriting any changes, so calling
            // it again undoes damage and boosts. Current_Speed_Mod is left untouched.
            Current_Max_Health = Base_Health;
            Current_Health = Base_Health;
            Current_Speed = Base_Speed;
        }
    }
}

using UnityEngine;

/// <summary>
/// this class holds information that pertains to the current game and the game inbetween sessions
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager Instance;

    public MasterSave masterSave;

    /// <summary>
    /// Fixed 100 slots; empty slots are null, and UpdateHighScore keeps filled slots in descending
    /// score order.
    /// </summary>
    public HighScore[] HighScoreList = new HighScore[100];

    public Vector2 startPos = Vector2.zero;

    //save slot number, 0 by default
    public int SaveSlot;

    //level of the last save
    public int LastLevel;

    //score gathered during the run
    public float Score;

    //final score of the run
    public float FinalScore;

    //damage inflicted
    public float DamageInflicted;

    //damage taken loop
    public float DamageTaken;

    #region Dodge
    //how long the player can dodge for
    public float DodgeDuration;

    //how long the player has to wait to be able to dodge again
    public float DodgeCooldown;
    #endregion Dodge

    #region Misc
    //for equipment
    //how likely an egg is to drop from enemies
    public int EggSpawnBonus;
    #endregion Misc

    //used to tell which state the game is in. Useful for sizes such as going paused and playing, more can be added later for the sake of posterity
    public enum PlayState
    {
        Playing,
        Paused,
        InMainMenu,
        Loading
    }

    //instance of enum
    public PlayState currentState = PlayState.Playing;

    #region ScoreChanging

    //invokable for when the score changes so we can alert the UI it has to update
    public delegate void onScoreChange();
    /// <summary>
    /// Null until something subscribes; every invoke uses ?. so having no listeners is fine.
    /// </summary>
    public onScoreChange scoreChange;

    #endregion

    #region PlayerStats

    //list of stat changes, functions update the value in the instance depending on the type
    #region Health
    //player current health
    public int CurrentHealth;

    //maximum amount of health, can be modified
    public int MaxHealth;

    //who much the player gets healed for when he pickups a health pack or potion
    public int HealAmount;

    //for the various UIs thet need to be alerted to changes
    //smilar to onScoreChange. Allows us to only update the health bar when it happens, not consistently
    public delegate void onHealthChange();
    public onHealthChange healthChange;

    //allows us to update the UI when the player switches scenes and other smilar occurances
    public delegate void onUIUpdate();
    public onUIUpdate healthUIUpdate;

    //allows us to update the UI on heal
    public delegate void onHeal();
    public onHeal heal;
    #endregion Health

    #region Movement
    //player speed instance
    public float Speed;

    //boost to the player speed
    public delegate void onSpeedChange();
    public onSpeedChange speedChange;

    //boost to how fast the player rotates
    public float Haste;

    //alert the various UIs when states change
    //e.g haste UI icon and flavour text, which shows the player fast they are
    public delegate void onHasteChange();
    public onHasteChange hasteChange;

    #endregion Movement

    #region Weapon
    //player attack damage instance
    public float Attack;

    //similar principle to above delegates
    public delegate void onAttackChange();
    public onAttackChange attackChange;

    //current weapon hit box size
    public Vector2 Size;

    public delegate void onSizeChange();
    public onSizeChange sizeChange;
    #endregion Weapon

    #region other
    //bonus heals from certain items. means too have to add to the heal amount in the healthpick up, we just change that
    public int HealGainBonus;
    #endregion Misc
    #endregion PlayerStats

    #region HighScores
    //list of highscores
    [SerializeField]
    private CreateHighScoreList ScoreListGenerator;

    #endregion HighScores

    //set the DataManager to be a singleton
    private void Awake()
    {
        // The first instance survives scene loads; later copies destroy themselves and skip the
        // rest of Awake.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        SaveSlot = 0;

        // Created in Awake so it exists before any Start that reads it.
        masterSave = new MasterSave();
    }

    //set defaults
    void Start()
    {
        // Stats are reset before the saves load.
        ResetData();

        masterSave.LoadAllSaves();
    }

    public MasterSave GetMasterSave()
    {
        return masterSave;
    }

    #region highscores

    public void SetScoreGenerator(CreateHighScoreList createdList)
    {
        ScoreListGenerator = createdList;
    }
    #endregion HighScores

    #region Health Functions
    //update the player health
    public void UpdateHealth(int health)
    {
        // Max health rises by the amount, and the same amount is then passed to HealPlayer.
        MaxHealth += health;

        //update the combat screen
        healthChange?.Invoke();

        //update the player character health
        HealPlayer(health);
    }

    //decrease or increase player health depending on the sign
    public void HealPlayer(int amount)
    {
        // Stores the amount for heal listeners to read; CurrentHealth is not changed here, and a
        // negative amount means damage.
        HealAmount = amount;

        //update the combat screen
        heal?.Invoke();

        //let the players combat screen know
        healthUIUpdate?.Invoke();
    }
    #endregion Health Functions

    #region Movement Functions
    //function for when we want to update player speed
    public void UpdateSpeed(float speed)
    {
        // Replaces Speed with the given total instead of adding.
        Speed = speed;

        //alert the speed listeners
        speedChange?.Invoke();
    }
    #endregion Move Functions

    #region Weapon Functions
    //function to update the player attack and alert the combat UI
    public void UpdateAttack(float attack)
    {
        // Adds to the current attack.
        Attack += attack;
        attackChange?.Invoke();
    }

    //update haste and alert CombatUI
    public void UpdateHaste(float haste)
    {
        // Replaces haste instead of adding.
        Haste = haste;

        //level up selection screen
        hasteChange?.Invoke();
    }

    //updates the size of the weapon
    public void UpdateSize(Vector2 size)
    {
        // Adds to the weapon size on each axis.
        Size += size;

        sizeChange?.Invoke();
    }
    #endregion Weapon Functions


    //begin at a new run
    public void ResetData()
    {
        // HealAmount, startPos, the save slot and the high score list are not reset here; Speed is
        // the Character's speed multiplier, 1 with no bonus.
        Score = 0;
        Speed = 1;
        FinalScore = 0;
        DamageInflicted = 0;
        DamageTaken = 0;
        Attack = 0;
        Size = Vector2.zero;
        Haste = 0;
        MaxHealth = 0;
        CurrentHealth = 0;
        HealGainBonus = 0;
        DodgeDuration = 0;
        DodgeCooldown = 0;
        EggSpawnBonus = 0;
    }

    //load the save slot
    public void LoadData(PlayerData data)
    {
        //load the players highscores
        for (int i = 0; i < HighScoreList.Length; i++)
        {
            // Stops at the first null name and leaves later slots as they were; data.Name and
            // data.Score need 100 entries unless a null name comes first.
            if (data.Name[i] != null)
            {
                HighScoreList[i] = new HighScore(data.Name[i], data.Score[i]);
            }
            else
            {
                break;
            }
        }
    }

    #region UpdatingHighScore

    /// <summary>
    /// Saved scores from slot 0 replace the in-memory list before the new score is placed, if a
    /// save exists.
    /// </summary>
    public void UpdateHighScore(HighScore newScore)
    {
        //Load highscores
        if (SaveSystem.LoadPlayerData(0) != null)
            LoadData(SaveSystem.LoadPlayerData(0));

        //find new slot
        for (int i = 0; i < HighScoreList.Length; i++)
        {
            //if cant find a score, add at end
            if (HighScoreList[i] == null)
            {
                // First empty slot: the list had fewer than 100 scores, and all of them were at
                // least as high.
                HighScoreList[i] = newScore;
                break;
            }

            //if score lower than this one, insert it and carry on
            if (HighScoreList[i].Score < newScore.Score)
            {
                // Reached only when the stored score is strictly lower, so a tie keeps the older
                // score first.
                HighScore tempScore = HighScoreList[i];
                HighScoreList[i] = newScore;

                //if there are more scores, shift them all along so the last score is discarded the list remains sorted
                for (int j = i + 1; j < HighScoreList.Length; j++)
                {
                    // Moves each entry one slot right; with a full list the lowest score falls off
                    // the end.
                    HighScore tempScore2 = HighScoreList[j];
                    HighScoreList[j] = tempScore;
                    tempScore = tempScore2;

                    //used to stop it continuing to loop when it gets to the end of the list
                    if (tempScore == null)
                    {
                        // Stops once a null has been moved along, since every slot after it is
                        // already empty.
                        break;
                    }
                }
                break;
            }
        }

        //call function to create highscores
        ScoreListGenerator.UpdateScoreList();
    }

    //used for updating the list without user input
    public void UpdateHighScore()
    {
        //Load highscores if save exists
        if (SaveSystem.LoadPlayerData(0) != null)
            LoadData(SaveSystem.LoadPlayerData(0));

        // ScoreListGenerator must be set in the inspector or by SetScoreGenerator, or this throws.
        ScoreListGenerator.UpdateScoreList();
    }

    #endregion UpdatingHighScore

    //calculate a final score from the players damage inflcited and the multiplier
    public void CalculateScore()
    {
        // e.g. score 100 at wave 3, 500 damage dealt and 20 taken gives 300 + 500 - 100 = 700; the
        // result can be negative.
        FinalScore = (Score * WaveManager.Instance.CurrentWave) + DamageInflicted - (DamageTaken * 5);
    }
}

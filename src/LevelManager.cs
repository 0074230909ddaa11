using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// This class seems to work mostly as intended, however some of the logic is pretty clunky. It may need to be altered or worked on in later builds, maybe in a child class or a separate class
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    Scene m_Scene;
    private Player m_CurrentPlayer;

    private int m_PreviousScene;

    //constructor
    private void Awake()
    {
        // The first instance persists; duplicates destroy themselves before subscribing.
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

        // Removing first keeps the handler from being attached twice.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        m_Scene = SceneManager.GetActiveScene();
    }

    //destructor
    void OnDestroy()
    {
        // A destroyed duplicate never subscribed, and removing an absent handler does nothing.
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    #region Start,Update,OnSceneLoad
    //initalise the level
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //event for when the scene is loaded
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        //if were loading into the mainmenu, destroy the player object
        if (scene.buildIndex == 0)
        {
            //destroy the player if we go to the main menu
            if (m_CurrentPlayer)
                Destroy(m_CurrentPlayer.gameObject);

            //not used
            m_Scene = SceneManager.GetActiveScene();
            // Build index 0 is treated as the main menu: the player is destroyed and no setup
            // runs.
            return;
        }

        //complete any procedures such as linking objects or whatever is required after a level load has completed
        AfterLoad();
        m_Scene = SceneManager.GetActiveScene();
    }

    #endregion Start,Update,OnSceneLoad
    #region PlayerRegistry

    //accesor for the current player
    public Player GetPlayer()
    {
        return m_CurrentPlayer;
    }

    //usedd for registering a player component
    public void RegisterPlayer(Player player)
    {
        // GetPlayer returns null until a player registers here.
        m_CurrentPlayer = player;
    }

    #endregion PlayerRegistry
    /// <summary>
    /// This object persists, so the label is drawn in every scene.
    /// </summary>
    private void OnGUI()
    {
        //used for showing the version number on the screen, this is not relegated to when the card UI appears
        //to eliminate possibility that people think the text box is a glitch
        GUI.Label(new Rect(5, 5, 3000, 40), "MeatySurvivor Pre-Alpha Build - Version 0.1");
    }

    #region ChangingLevels
    //change the level synchronously or syncronously, true for multi-core processers
    public void LoadLevel(int Index, bool fromSave = false)
    {
        // Records the scene being left before the load starts.
        m_PreviousScene = SceneManager.GetActiveScene().buildIndex;
        LoadLevelAsync(Index,fromSave);
    }

    //change the level using string name instead of index, as above
    public void LoadLevel(string scene, bool fromSave = false)
    {
        m_PreviousScene = SceneManager.GetActiveScene().buildIndex;
        LoadLevelAsync(scene, fromSave);
    }

    //call the courotine that runs the animation
    public void LoadLevelAsync(int Index, bool fromSave = false)
    {
        // The coroutine runs on this persistent object, so it survives the scene change.
        StartCoroutine(LoadAsynchronously(Index, fromSave));
    }

    //call the courotine that runs the animaition
    public void LoadLevelAsync(string scene, bool fromSave = false)
    {
        StartCoroutine(LoadAsynchronously(scene,fromSave));
    }

    //Confusing logic for a fade effect, needs to be cleaned up and organised better but works as is
    IEnumerator LoadAsynchronously(int Level, bool fromSave = false)
    {
        //when changing levels, we want to destroy all the remaining enemies from the previous level
        PoolManager.EmptyPoolsOnLevelChange();

        //"Splash Screen"
        Fade Fade = FindObjectOfType<Fade>();
        //wait a frame in case the fade takes a frame to be created, then look again
        if(!Fade)
        {
            yield return null;
            Fade = FindObjectOfType<Fade>();
        }

        
        //if the fade still isnt findable, we run without an effect. Fade screen was created in hierarcy incorrectly
        if (Fade)
        {
            //animate the fade effect
            Fade.StartFadeIn();

            //wait for that transition to complete
            while (Fade.GetStage() == FadeStage.GoingToTransparent)
            {
                yield return null;
            }
        }

        //begin the coroutine
        AsyncOperation operation = SceneManager.LoadSceneAsync(Level);

        // Polls each frame until the new scene has loaded and activated.
        while (!operation.isDone)
        {
            yield return null;
        }

        // Time restarts only after the load, so the freeze set by RestartLevel lasts through the
        // transition.
        Time.timeScale = 1; //reset time incase it has carried over
        // The int overload keeps DataManager stats; only the string overload resets them.
        WaveManager.Instance.OnLevelReset();
    }

    //as above, for strings
    IEnumerator LoadAsynchronously(string Level, bool fromSave = false)
    {
        //empty all the enemy pools
        PoolManager.EmptyPoolsOnLevelChange();
        //"Splash Screen"
        Fade Fade = FindObjectOfType<Fade>();

        //wait a frame in case the fade takes a frame to be created, then look again
        if (!Fade)
        {
            yield return null;
            Fade = FindObjectOfType<Fade>();
        }

        //if the fade still isnt findable, we run without an effect. Fade screen was created in hierarcy incorrectly
        if (Fade)
        {
            //animate the fade effect
            Fade.StartFadeIn();

            //wait for that transition to complete
            while (Fade.GetStage() == FadeStage.GoingToTransparent)
            {
                yield return null;
            }
        }

        AsyncOperation operation = SceneManager.LoadSceneAsync(Level);

        while (!operation.isDone)
        {
            yield return null;
        }

        Time.timeScale = 1; //reset time incase it has carried over

        // Stats reset only when a level is loaded by name.
        DataManager.Instance.ResetData(); //reset the players stats
        WaveManager.Instance.OnLevelReset();
    }
    #endregion ChangingLevels

    #region LevelSetup

    //things to trigger after load irregardless of the level, order is a little clunky but this is an early build
    void AfterLoad()
    {
        AfterLoadSetup();
    }

    //may be difficult to separate into individual setup stages, but im sure it can be
    void AfterLoadSetup()
    {
        SetNewCameraToPlayer();
    }
    #endregion LevelSetup

    #region CameraSetup
    //"cinemachine" is not a word
    void SetNewCameraToPlayer()
    {
        // Setup is skipped when the new scene has no camera or no player has registered.
        if (FindObjectOfType<Camera>() != null && m_CurrentPlayer != null)
        {
            m_CurrentPlayer.GetPlayerController().Init(m_CurrentPlayer);
        }
    }
    #endregion CameraSetup

    //accessors for scene information
    #region SceneAccesors
    public int GetCurrentSceneNum()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }
    public string GetCurrentSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }
    #endregion SceneAccessors
    
    //destroy the player, empty the score and run 
    public void RestartLevel()
    {
        // Time stays frozen from here until the load finishes.
        Time.timeScale = 0; //we do this here so the player doesnt lose all their score if they quit without loss
        //load past save if one exists
        PlayerData savedData = SaveSystem.LoadPlayerData(0);
        // Saved high scores replace the in-memory list before the reload.
        if (savedData != null)
            DataManager.Instance.LoadData(savedData);
        //destroy the player
        m_CurrentPlayer = null;
        //freeze the time in case they seconds here and there that the transition takes
        Time.timeScale = 0;
        //call in level to restart by name, which resets the run's stats; the other functions do the rest
        LoadLevel(SceneManager.GetActiveScene().name);
    }

    //lol named wrong
    public int GetPreviousScene()
    {
        // Build index of the scene active at the last LoadLevel call; 0 before any call.
        return m_PreviousScene;
    }
}

/*
 * Wraps the PlayerControls input actions for the player. Awake creates the controls, OnEnable
 * enables move, pause and interact and hooks the last two, and OnDisable undoes both. Player calls
 * Init to point the main camera at it and polls GetMoveInput each frame, while the pause and
 * interact callbacks route back through LevelManager's registered player. It also toggles cursor
 * lock and visibility.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerController : MonoBehaviour
{
    public MainCamera ControlCamera { get; private set; }
    public PlayerControls Controls;

    private InputAction move;
    private InputAction pause;
    private InputAction interact;

    private bool m_EnableMouseControl = true;

    public void Init(Player player)
    {
        // Needs a MainCamera component on the main camera; with a null player only the camera
        // reference is stored.
        ControlCamera = Camera.main.GetComponent<MainCamera>();
        if (player != null)
        {
            ControlCamera.SetPlayer(player);
        }
    }
    
    private void Awake()
    {
        Controls = new PlayerControls();
    }
    
    public void OnEnable()
    {
        move = Controls.Player.Move;
        move.Enable();
        
        pause = Controls.Player.Pause;
        pause.Enable();
        // Handlers are added on every enable and removed in OnDisable
        pause.performed += PauseButton;
        
        interact = Controls.Player.Interact;
        interact.Enable();
        interact.performed += Interact;
    }

    public void OnDisable()
    {
        move.Disable();
        pause.Disable();
        pause.performed -= PauseButton;
        interact.Disable();
        interact.performed -= Interact;
    }

    public MainCamera GetMainCamera()
    {
        return ControlCamera;
    }

    public void PauseButton(InputAction.CallbackContext context)
    {
        // Pause works as a toggle keyed on DataManager's play state.
        if (DataManager.Instance.currentState == DataManager.PlayState.Paused)
        {
            LevelManager.Instance.GetPlayer().ResumeGame();
        }
        else
        {
            LevelManager.Instance.GetPlayer().PauseGame();
        }
    }

    public void Interact(InputAction.CallbackContext context)
    {
        LevelManager.Instance.GetPlayer().TEST_UI();
    }

    public Vector2 GetMoveInput()
    {
        return move.ReadValue<Vector2>();
    }
    
    public void EnableMouseControl()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = m_EnableMouseControl;
    }

    public void DisableMouseControl()
    {
        Cursor.lockState = CursorLockMode.Locked;
        // Once the lock is set the flag becomes true, which hides the cursor here and makes a
        // later EnableMouseControl show it while unlocked.
        m_EnableMouseControl = Cursor.lockState == CursorLockMode.Locked;
        Cursor.visible = !m_EnableMouseControl;
    }
}

using UnityEngine.InputSystem;

/// <summary>
/// The player's input actions: move on the left stick, pause on escape, interact on e.
/// </summary>
public class PlayerControls
{
    public PlayerActions Player { get; } = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Move { get; } = new InputAction("Move", "<Gamepad>/leftStick");
        public InputAction Pause { get; } = new InputAction("Pause", "<Keyboard>/escape");
        public InputAction Interact { get; } = new InputAction("Interact", "<Keyboard>/e");
    }
}

/*
 * Drives the human player. Start registers this object with LevelManager as the only player and
 * initialises its PlayerController. Update moves the player by the controller's input and flips it
 * to face the mouse, and overlapping an enemy's trigger deals damage. Damage goes through a dodge
 * check, then invulnerability, then health loss, which either ends the game or starts a short
 * invulnerable window. Dodging cycles through coroutines: a dodge uses up canDodge, grants
 * invulnerability for DodgeDuration, and DodgeCooldown then restores it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    private bool LookingRight = true;
    private PlayerController Controller;
    [SerializeField] private GameObject PlayerSprite;
    [SerializeField] private AttackSlots AttackSlots;
    [SerializeField] private Item_Slots ItemSlots;
    [SerializeField] private Character PlayerCharacter;

    /// <summary>
    /// Records whether TEST_UI opened the equipment window, so the next call closes it.
    /// </summary>
    private bool TEST_PANEL_OPENED = false;
    private bool isInvulnerable = false;
    /// <summary>
    /// Dodging stays off until EnableDodge is called; after that a hit uses it up and the cooldown
    /// brings it back.
    /// </summary>
    private bool canDodge = false;
    /// <summary>
    /// Handle of the running invulnerability window, kept so a dodge can stop it early.
    /// </summary>
    private Coroutine InvulFrames;

    void Start()
    {
        SetupHumanPlayer();
    }

    // Update is called once per frame
    void Update()
    {
        HandleInput();
    }

    public void EnableDodge() => canDodge = true;

    public PlayerController GetPlayerController()
    {
        return Controller;
    }

    public void PauseGame()
    {
        UIManager.Instance.OnGamePaused();
    }
    
    public void ResumeGame()
    {
        UIManager.Instance.OnGameResume();
    }
    
    private void HandleInput()
    {
        // While paused, neither movement nor facing updates.
        if (DataManager.Instance.currentState == DataManager.PlayState.Paused)
        {
            return;
        }
        
        if (Controller.GetMoveInput() != Vector2.zero)
        {
            MovePlayer(Controller.GetMoveInput());
        }
        
        RotatePlayer();
    }

    public void TEST_UI()
    {
        if (!TEST_PANEL_OPENED)
        {
            UIManager.Instance.GetEquipmentWindow().SetActive(true);
            UIManager.Instance.GetEquipmentWindow().GetComponent<UI_NewEquipmentPanelScript>().OpenChoicePanels();
            TEST_PANEL_OPENED = true;
        }
        else
        {
            UIManager.Instance.GetEquipmentWindow().SetActive(false);
            TEST_PANEL_OPENED = false;
        } 
    }
    
    
    private void MovePlayer(Vector2 input)
    {
        float speed = GetCharacter().GetStats().Current_Speed;

        // Each axis moves at full speed whatever the input's magnitude, so diagonal input with
        // speed 5 moves 5 on both axes per second, about 7.07 in length.
        float dirX = 0;
        float dirY = 0;

        if (input.x != 0)
        {
            if (input.x > 0)
            {
                dirX = speed;
            }
            else
            {
                dirX = -speed;
            }
        }

        if (input.y != 0)
        {
            if (input.y > 0)
            {
                dirY = speed;
            }
            else
            {
                dirY = -speed;
            }
        }
        
        // Building a Vector2 drops z, so assigning it to position sets z to 0.
        Vector2 position = new Vector2(dirX * Time.deltaTime + transform.position.x, dirY * Time.deltaTime + transform.position.y);
        transform.position = position;
    }

    /// <summary>
    /// Returns true when this instance became the registered player; any later Player finds one
    /// already registered and destroys itself.
    /// </summary>
    private bool SetupHumanPlayer()
    {
        if (LevelManager.Instance.GetPlayer() == null)
        {
            LevelManager.Instance.RegisterPlayer(this);
            Controller = GetComponent<PlayerController>();
            Controller.Init(this);
            return true;
        }
        else
        {
            Destroy(gameObject);
            // No Update until it is gone: it has no controller
            enabled = false;
            return false;
        }
    }

    void RotatePlayer()
    {
        Vector2 mousePosition = Input.mousePosition;
        Vector2 screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 _scale = transform.localScale;
        // Facing is tracked by LookingRight and shown by negating the x scale, so a flip happens
        // only when the mouse crosses to the other side of the player's screen position.
        if (LookingRight)
        {
            if (screenPosition.x > mousePosition.x)
            {
                _scale.x = -_scale.x;
                transform.localScale = _scale;
                LookingRight = false;
            }
        }

        else if (!LookingRight)
        {
            if (screenPosition.x < mousePosition.x)
            {
                _scale.x = -_scale.x;
                transform.localScale = _scale;
                LookingRight = true;
            }
        }
    }

    /// <summary>
    /// Stay callbacks repeat on every physics step while an enemy overlaps, so damage repeats
    /// except while invulnerable; objects tagged Enemy need an Enemy component.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Enemy enemy = collision.gameObject.GetComponent<Enemy>();
            DamagePlayer(enemy.GetDamage());
        }  
    }

    public AttackSlots GetPlayerAttackSlots()
    {
        return this.AttackSlots;
    }

    public Item_Slots GetPlayerItemSlots()
    {
        return ItemSlots;
    }
    
    // All about the character

    public Character GetCharacter()
    {
        return PlayerCharacter;
    }

    public void SetCharacter(Character character)
    {
        PlayerCharacter = character;
    }

    private void DamagePlayer(int dmg)
    {
        // A hit with a dodge available is absorbed entirely: any running invulnerability window is
        // stopped and the dodge window takes its place.
        if (canDodge)
        {
            if (InvulFrames != null)
                StopCoroutine(InvulFrames);
            StartCoroutine(DodgeTimer());
            
            return;
        }
        if (!isInvulnerable)
        {
            // The health lost is also added to DataManager.DamageTaken, and the health bar is
            // refreshed before the death check.
            PlayerCharacter.GetStats().Current_Health -= dmg;
            UIManager.Instance.GetHealthBar().GetComponent<UI_HealthBar>().OnHealthChange();
            DataManager.Instance.DamageTaken += dmg;
            // Health at zero or below ends the game; otherwise 0.8 seconds of invulnerability
            // follow.
            if (PlayerCharacter.GetStats().Current_Health <= 0)
            {
                OnDeath();
            }
            else
            {
                InvulFrames = StartCoroutine(InvulFramesStart());
            }
        }
        
        
    }

    private void OnDeath()
    {
        // A zero timeScale makes Time.deltaTime zero and suspends the scaled WaitForSeconds
        // timers.
        Time.timeScale = 0;
        DataManager.Instance.CalculateScore();
        UIManager.Instance.GetHighScoreScreen().SetActive(true);
        UIManager.Instance.GetGameOverScreen().SetActive(true);
        UIManager.Instance.GetGameOverScreen().GetComponent<UI_GameOverScreen>().SetText();
        UIManager.Instance.GetHighScoreScreen().SetActive(false);
    }
    
    IEnumerator InvulFramesStart()
    {
        // The character's sprite turns partly transparent while invulnerable and goes back to
        // white afterwards.
        SpriteRenderer sprite = GetCharacter().GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0.6f);
        isInvulnerable = true;
        yield return new WaitForSeconds(0.8f);
        isInvulnerable = false;
        sprite.color = Color.white;
    }
    
    /// <summary>
    /// Invulnerability blocks damage for the dodge window, and canDodge returns only after the
    /// cooldown, so DodgeDuration 0.5 and DodgeCooldown 2 allow the next dodge 2.5 seconds after
    /// the hit.
    /// </summary>
    IEnumerator DodgeTimer()
    {
        SpriteRenderer sprite = GetCharacter().GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0.6f);
        isInvulnerable = true;
        canDodge = false;
        yield return new WaitForSeconds(DataManager.Instance.DodgeDuration);
        isInvulnerable = false;
        sprite.color = Color.white;
        StartCoroutine(DodgeCooldown());
    }

    IEnumerator DodgeCooldown()
    {
        yield return new WaitForSeconds(DataManager.Instance.DodgeCooldown);
        canDodge = true;
    }
}
